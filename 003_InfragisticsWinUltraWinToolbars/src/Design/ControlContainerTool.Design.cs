#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using Infragistics.Win.Design;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.UltraWinToolbars;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars.Design
{
    #region ContainerToolControlConverter Class

    /// <summary>
    /// Design time type converted for the control container tool.
    /// </summary>
    public class ContainerToolControlConverter : System.ComponentModel.ReferenceConverter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">Converter type</param>
        public ContainerToolControlConverter(Type type)
            : base(type)
        {

        }

        /// <summary>
        /// Checks the controls to ensure they fulfill our scenarios for valid controls.
        /// </summary>
        /// <param name="context">The context type descriptor</param>
        /// <param name="value">Value to check</param>
        /// <returns>True if the value may be used as the contained control.</returns>
        protected override bool IsValueAllowed(System.ComponentModel.ITypeDescriptorContext context, object value)
        {
            // Null is allowed so the property can be cleared.
            if (value == null) return true;

            if (!(value is Control)) return false;

            // Docking areas, the manager's dock container, the owner form and the container
            // control cannot be hosted.
            if (value is Infragistics.Win.UltraWinDock.IDockingArea) return false;

            if (null == context)
                return false;

            ToolBase tool = context.Instance as ToolBase;

            if (null == tool)
            {
                // In the customize dialog the instance is a surrogate that wraps the tool.
                CustomizeToolSurrogate contClass = context.Instance as CustomizeToolSurrogate;

                if (null != contClass)
                    tool = contClass.Tool;
            }

            if (null == tool)
                return false;

            UltraToolbarsManager manager = tool.ToolbarsManager;

            if (null == manager || manager.DockWithinContainer == value)
                return false;

            Form parentForm = manager.GetOwnerForm();

            if (parentForm == value)
                return false;

            ContainerControl container = manager.GetContainerControl();

            if (container == value)
                return false;

            // A control already used by a tool with other shared props is rejected; the runtime
            // setter throws in the same case.
            ToolBase otherTool = manager.FindToolForControl(value as Control);

            // Don't allow the control of another tool in a different collection.
            if (null != otherTool && otherTool.SharedProps != tool.SharedProps)
                return false;

            return true;
        }
    }

    #endregion ContainerToolControlConverter Class
}
