// Stand-in for Microsoft Word's automation library, which is neither on these machines nor served
// by the package registry. It holds only the members this project calls. It converts nothing:
// SaveAs writes the opened file's content unchanged under the new name, whatever format is asked.
using System.IO;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat
    {
        wdFormatRTF = 6,
        wdFormatDocumentDefault = 16
    }

    public class Application
    {
        public Documents Documents { get; } = new Documents();

        public void Quit()
        {
        }
    }

    public class Documents
    {
        public Document Open(string FileName)
        {
            return new Document(FileName);
        }
    }

    public class Document
    {
        private readonly string fileName;

        internal Document(string fileName)
        {
            this.fileName = fileName;
        }

        public void SaveAs(string FileName, WdSaveFormat FileFormat)
        {
            File.WriteAllBytes(FileName, File.ReadAllBytes(fileName));
        }

        public void Close()
        {
        }
    }
}
