using System.IO;
using System.Windows;
using System.Windows.Documents;

namespace Teleprompter3
{
    public class PromptingUtility
    {
        /// <summary>
        /// Replaces the content of "to" with a copy of all of "from", formatting included;
        /// "from" is only read.
        /// </summary>
        public static void MoveDocument(FlowDocument from, FlowDocument to)
        {
            MemoryStream stream = new MemoryStream();
            new TextRange(from.ContentStart, from.ContentEnd).Save(stream, DataFormats.XamlPackage);
            stream.Position = 0;
            new TextRange(to.ContentStart, to.ContentEnd).Load(stream, DataFormats.XamlPackage);
        }
    }
}
