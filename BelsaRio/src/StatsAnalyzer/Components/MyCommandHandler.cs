/*
 * Marks printing-system commands as handled without doing other work: HandleCommand consults the
 * overridable CanHandleCommand, which here accepts every command.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;

namespace BelsaRio.StatsAnalyzer.Components
{    
    public class MyCommandHandler : ICommandHandler
    {
        public virtual void HandleCommand(PrintingSystemCommand command, object[] args,
            IPrintControl printControl, ref bool handled)
        {
            // A false answer leaves handled as the caller set it.
            if (!CanHandleCommand(command, printControl))
                return;
            handled = true;            
        }

        public virtual bool CanHandleCommand(PrintingSystemCommand command, IPrintControl printControl)
        {
            return true;
        }
    }
}
