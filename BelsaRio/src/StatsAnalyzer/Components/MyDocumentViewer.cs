/*
 * Subclasses the DevExpress document viewer without adding or overriding any members.
 */
using System.Windows.Forms;

using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;

namespace BelsaRio.StatsAnalyzer.Components
{    
    public class MyDocumentViewer : DevExpress.XtraPrinting.Preview.DocumentViewer
    {}
}
