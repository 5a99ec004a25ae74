namespace Nap
{
	using System;
	using System.Runtime.Serialization;
	
	/// <summary>
	/// An exception used to denote problems with backing storage.
	/// </summary>
	/// <remarks>
	/// All low-level and wrapped exceptions raised by the backing storage layer are converted
	/// into this exception type(possibly wrapping the original exception) and rethrown so that
	/// it can be handled separately.
	/// </remarks>
	[Serializable]
	public class PreferencesStorageException : ApplicationException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:PreferencesStorageException"/> class.
		/// </summary>
		public PreferencesStorageException()
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:PreferencesStorageException"/> class
		/// with the specific message.
		/// </summary>
		/// <param name="message">The message.</param>
		public PreferencesStorageException(string message)
			: base(message)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:PreferencesStorageException"/> class
		/// with the specific message and the wrapped inner exception.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="inner">The inner exception.</param>
		public PreferencesStorageException(string message, Exception inner)
			: base(message, inner)
		{}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="T:PreferencesStorageException"/> class with
		/// serialized data.
		/// </summary>
		/// <param name="info">The <see cref="T:SerializationInfo"/> that holds the serialized object data about the exception being thrown. </param>
		/// <param name="context">The <see cref="T:StreamingContext"/> that contains contextual information about the source or destination.</param>
		public PreferencesStorageException(
				SerializationInfo info,
				StreamingContext context):
				base(info, context) { }
	}
}
