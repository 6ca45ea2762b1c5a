#region Using directives

using System.Windows.Forms;
using System.Drawing.Design;
using Infragistics.Shared;

#endregion //Using directives
namespace Infragistics.Win
{
}
