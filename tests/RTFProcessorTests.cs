using System.IO;
using Microsoft.Office.Interop.Word;
using WordProcessor;
using Xunit;

namespace PrompterPro20SE.Tests
{
    public class RTFProcessorTests
    {
        [Fact]
        public void WordFileSavedFromRtfOpensAsTheSameRtf()
        {
            const string rtf = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0\fs26 Good evening.\par}";
            string folder = Directory.CreateTempSubdirectory().FullName;
            string rtfFile = Path.Combine(folder, "TeMP1.rtf");
            string wordFile = Path.Combine(folder, "script.docx");
            File.WriteAllText(rtfFile, rtf);

            // As saveWordFile in TextEditor.xaml.cs does it.
            Application objWord = new Application();
            Document objDoc = objWord.Documents.Open(rtfFile);
            objDoc.SaveAs(wordFile, WdSaveFormat.wdFormatDocumentDefault);
            // The document is closed and Word is ended before the .docx is read back, so Word is
            // no longer holding the file.
            objDoc.Close();
            objWord.Quit();

            // The string from the .docx must equal the source RTF exactly, not just give the same
            // visible text.
            Assert.Equal(rtf, new RTFProcessor().openFile(wordFile));
            Directory.Delete(folder, true);
        }
    }
}
