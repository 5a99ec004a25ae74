namespace Nap.Util
{
	using System;
	using System.Collections;
	using System.Diagnostics;
	using System.Reflection;
	using System.Security.Cryptography.X509Certificates;
	using System.Security.Policy;
	using System.Text;

	/// <summary>
	/// This class takes care of figuring out the unique identity of an assembly/application
	/// domain/combination of both to use that identity for storage file path name calculations.
	/// </summary>
	public class Isolator
	{
		/// <summary>
		/// Calculates and returns the unique assembly identifier. The string returned starts
		/// with either Publisher or StrongName or Url followed by a period followed by a
		/// base-32-encoded digest of the assembly identity evidence.
		/// </summary>
		/// <param name="assembly">The assembly.</param>
		/// <returns>The assembly identifier string.</returns>
		/// <remarks>For instance, if an assembly is signed with a software
		/// publisher certificate, the identifier would look something like:
		/// 
		/// Publisher.VHEA9JICPYRTKMLDDHSYX5NM2YU1ICAN
		/// 
		/// or if an assembly is signed with a strong name, the identifier would
		/// something like:
		/// 
		/// StrongName.HMEUAESQ7ZXTOIAJQGYWNXTZ3JNJZZTC
		/// 
		/// or if an assembly is only identity by its URL, the identifier would
		/// something like:
		/// 
		/// Url.UZAKG6DTOD3XHUQFJ3NAVANFZPQBJ6LU
		/// </remarks>
		public static string GetAssemblyIdentity(Assembly assembly)
		{
			// Publisher evidence wins over a strong name and both stop the scan; a Url only
			// applies when neither occurs, and a later Url replaces an earlier one.
			string assemblyId = null;

			IEnumerator evidenceEnumerator = assembly.Evidence.GetEnumerator();
			while (evidenceEnumerator.MoveNext())
			{
				object evidence = evidenceEnumerator.Current;
				if (evidence is Publisher)
				{
					// Use software publisher certificate if available.
					Publisher publisherEvidence = (Publisher)evidence;
					X509Certificate cert = publisherEvidence.Certificate;
					assemblyId = "Publisher." + Base32.ToBase32String(cert.GetCertHash());

					break;
				}
				else if (evidence is StrongName)
				{
					// Use assembly's strong name if available.
					StrongName strongNameEvidence = (StrongName)evidence;

					StringBuilder text = new StringBuilder(strongNameEvidence.Name);
					text.Append(strongNameEvidence.PublicKey.ToString());
					// Only the major version goes into the hash, so versions sharing a major
					// number share a storage area.
					text.Append(strongNameEvidence.Version.Major);

					assemblyId = "StrongName." + Base32.GetBase32Hash(text.ToString());

					break;
				}
				else if (evidence is Url)
				{
					// Fall back on the location url from where the assembly was loaded.
					Url urlEvidence = (Url)evidence;
					assemblyId = "Url." + Base32.GetBase32Hash(urlEvidence.Value);
				}
			}

			if (assemblyId == null)
			{
				// Without recognized evidence the id is a bare hash of the code base, with no
				// prefix.
				assemblyId = Base32.GetBase32Hash(assembly.EscapedCodeBase);
			}

			return assemblyId;
		}

		/// <summary>
		/// Using a StackTrace, crawl up until an assembly other 
		/// than this one is found. This should always work.
		/// </summary>
		/// <returns>The nearest assembly other than the one that this method is implemented in.</returns>
		public static Assembly GetNearestCallingAssembly()
		{
			Assembly currentAssembly = Assembly.GetExecutingAssembly();

			Assembly nearestAssembly = currentAssembly;
			StackTrace stackTrace = new StackTrace();
			// The first frame whose type lives in another assembly wins; if none is found this
			// assembly itself is returned.
			for (int actFrame = 0; actFrame < stackTrace.FrameCount; actFrame++)
			{
				StackFrame stackFrame = stackTrace.GetFrame(actFrame);
				MethodBase methodBase = stackFrame.GetMethod();
				Assembly nextAssembly = methodBase.ReflectedType.Assembly;
				if (!nextAssembly.FullName.Equals(currentAssembly.FullName))
				{
					nearestAssembly = nextAssembly;
					break;
				}
			}
			return nearestAssembly;
		}

		/// <summary>
		/// Calculates and returns the unique application domain identifier. The string returned starts
		/// with either Url followed by a period followed by a
		/// base-32-encoded digest of the application domain identity evidence.
		/// </summary>
		/// <param name="appDomain">The application domain.</param>
		/// <returns>The app domain identifier string.</returns>
		/// <remarks>For instance, if an application domain is identified by its URL,
		/// the identifier would look something like:
		/// 
		/// Url.UZAKG6DTOD3XHUQFJ3NAVANFZPQBJ6LU
		/// </remarks>
		public static string GetDomainIdentity(AppDomain appDomain)
		{
			string appDomainId = null;

			IEnumerator evidenceEnumerator = appDomain.Evidence.GetEnumerator();
			while (evidenceEnumerator.MoveNext())
			{
				object evidence = evidenceEnumerator.Current;
				// The last Url evidence seen is used; with none, the domain's string form is
				// hashed instead.
				if (evidence is Url)
				{
					// Fall back on the url origin of the app domain.
					Url urlEvidence = (Url)evidence;
					appDomainId = "Url." + Base32.GetBase32Hash(urlEvidence.Value);
				}
			}

			if (appDomainId == null)
			{
				appDomainId = Base32.GetBase32Hash(appDomain.ToString());
			}

			return appDomainId;
		}
	}
}
