/*
 * Declares reading and writing a FlowDocument's content as one string.
 */
using System.Windows.Documents;

namespace Presentation
{
    public interface IDocumentText
    {
        string GetText(FlowDocument document);
        void SetText(FlowDocument document, string text);
    }
}
