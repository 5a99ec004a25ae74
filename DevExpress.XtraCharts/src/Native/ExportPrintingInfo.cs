/*
 * Holds an export or print result: an in-memory stream plus its content type, file name, extension
 * and disposition. Dispose closes the stream if one is set and leaves the other fields as they
 * are.
 */
using System;
using System.IO;

namespace DevExpress.XtraCharts.Native {
	[Serializable]
	public class ExportPrintingInfo : IDisposable {
		public MemoryStream Stream;
		public string ContentType;
		public string Filename;
		public string Extension;
		public string Disposition;
		public ExportPrintingInfo(MemoryStream stream, string contentType, string filename, string extension, string disposition) {
			Stream = stream;
			ContentType = contentType;
			Filename = filename;
			Extension = extension;
			Disposition = disposition;
		}
		public void Dispose() {
			if(Stream != null) {
				Stream.Close();
			}
		}
	}
}
