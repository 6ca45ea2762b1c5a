#region Using directives

using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing.Design;

#endregion //Using directives
namespace Infragistics.Win
{
}
