/*
 * Stand-in for DockPanelSuite's VS2015LightTheme package: a small working replacement written from
 * the project's calls. It takes over every setting of DockPanelSuite's own built-in default theme,
 * and keeps docked panes visible under Mono: there the dock panel's auto-hide strip, a child as
 * large as the panel, lies above the dock windows, so it is sent to the back whenever the panel
 * lays out its children.
 */
using System.Reflection;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class VS2015LightTheme : ThemeBase
    {
        public VS2015LightTheme()
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            object builtIn = System.Activator.CreateInstance(typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme"), true);
            foreach (PropertyInfo p in typeof(ThemeBase).GetProperties(flags))
                if (p.DeclaringType == typeof(ThemeBase) && p.CanRead && p.GetSetMethod(true) != null)
                    p.SetValue(this, p.GetValue(builtIn, null), null);
            Extender.AutoHideStripFactory = new StripFactory(Extender.AutoHideStripFactory);
        }

        class StripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            readonly DockPanelExtender.IAutoHideStripFactory inner;
            public StripFactory(DockPanelExtender.IAutoHideStripFactory inner) { this.inner = inner; }

            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                AutoHideStripBase strip = inner.CreateAutoHideStrip(panel);
                panel.Layout += (s, ea) => {
                    if (strip.Parent == panel && panel.Controls.GetChildIndex(strip) != panel.Controls.Count - 1) strip.SendToBack();
                };
                return strip;
            }
        }
    }
}
