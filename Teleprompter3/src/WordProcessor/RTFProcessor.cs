using System;
using System.IO;
using System.Text;

namespace WordProcessor
{
    /// <summary>
    /// Reads Word documents as RTF text through Word's automation classes.
    /// </summary>
    public class RTFProcessor
    {
        /// <summary>
        /// Word opens the document and writes it out as a temporary RTF file, whose text is read
        /// with Encoding.Default, the encoding the editor turns it back into bytes with.
        /// </summary>
        public String openFile(String fileName)
        {
            Random random = new Random();

            String rtfFileName = Path.Combine(Path.GetTempPath(), "TeMP" + random.Next(100000) + ".rtf");
            Microsoft.Office.Interop.Word.Application objWord = null;
            try
            {
                objWord = new Microsoft.Office.Interop.Word.Application();
                Microsoft.Office.Interop.Word.Document objDoc = objWord.Documents.Open(fileName);
                objDoc.SaveAs(rtfFileName, Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatRTF);

                objDoc.Close();

                return File.ReadAllText(rtfFileName, Encoding.Default);
            }
            finally
            {
                // Runs whether or not Word succeeded, so Word never stays running. FileInfo.Delete
                // does nothing if the file was never created.
                if (objWord != null)
                {
                    objWord.Quit();
                }
                FileInfo fileToDel = new FileInfo(rtfFileName);
                fileToDel.Delete();
            }
        }
    }
}
