namespace BrariVex
{
    /// <summary>
    /// The generated part of the add-in: the host creates it, and it sets up Globals and the ribbons.
    /// </summary>
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.Outlook.OutlookAddInBase
    {
        internal static Microsoft.Office.Interop.Outlook.Application Application;

        public ThisAddIn()
        {
            Application = new Microsoft.Office.Interop.Outlook.Application();
            Globals.ThisAddIn = this;
            Globals.Factory = new Microsoft.Office.Tools.Outlook.ApplicationFactory();
            Globals.Ribbons = new ThisRibbonCollection(Globals.Factory.GetRibbonFactory());
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        protected override Microsoft.Office.Tools.Ribbon.RibbonBase[] CreateRibbonObjects()
        {
            return new Microsoft.Office.Tools.Ribbon.RibbonBase[] { new SendEmailRibbon(), new TaskPaneRibbon() };
        }
    }

    internal sealed partial class Globals
    {
        internal static ThisAddIn ThisAddIn { get; set; }
        internal static Microsoft.Office.Tools.Outlook.ApplicationFactory Factory { get; set; }
        internal static ThisRibbonCollection Ribbons { get; set; }
    }
}
