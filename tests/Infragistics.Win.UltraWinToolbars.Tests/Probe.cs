using System;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using Xunit.Abstractions;

namespace Infragistics.Win.UltraWinToolbars.Tests
{
	public class Probe
	{
		readonly ITestOutputHelper o;
		public Probe(ITestOutputHelper o) { this.o = o; }
		void Dump(UltraToolbarsManager m, string key) { var sp = m.Tools[key].SharedProps; o.WriteLine("instances of " + key + ": " + sp.ToolInstances.Count); foreach (ToolBase t in sp.ToolInstances) o.WriteLine("   " + t.GetHashCode() + " owner " + (t.ParentCollection == null ? "none" : (t.ParentCollection.Owner == null ? "null" : t.ParentCollection.Owner.GetType().Name + ":" + ((t.ParentCollection.Owner as ToolBase) != null ? ((ToolBase)t.ParentCollection.Owner).IsRootTool.ToString() : ""))) + " root " + t.IsRootTool); }
		void Try(string n, Action a) { try { a(); o.WriteLine(n + ": ok"); } catch (Exception e) { o.WriteLine(n + ": " + e.GetType().Name + " " + e.Message + "\n" + e.StackTrace); } }

		[Fact]
		public void P()
		{
			using ( ToolbarForm f = new ToolbarForm().Show() )
			{
				UltraToolbarsManager m = f.Manager;
				PopupMenuTool barFile = (PopupMenuTool)m.Toolbars["MainMenuBar"].Tools["File"];
				PopupMenuTool file = (PopupMenuTool)m.Tools["File"];
				Try("list", () => Dump(m, "New"));
				Try("toolbar clear", () => { m.Toolbars["Standard"].Tools.Clear(); Dump(m, "New"); });
				Try("toolbar add one", () => { m.Toolbars["Standard"].Tools.Add(new ButtonTool("New")); Dump(m, "New"); });
				Try("toolbar remove one", () => { m.Toolbars["Standard"].Tools.RemoveAt(0); Dump(m, "New"); });
				Try("bar menu remove", () => { barFile.Tools.Remove(barFile.Tools["New"]); Dump(m, "New"); });
			}
		}
	}
}
