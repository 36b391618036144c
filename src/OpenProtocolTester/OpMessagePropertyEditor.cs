/*
 * Lets a property grid create or edit an OpenProtocol message value through a modal dialog that
 * offers only a fixed list of message types. The grid first calls GetEditStyle to learn that the
 * editor is a dialog, then calls EditValue when the user asks to edit. EditValue gets the editor
 * service, opens EditObjectForm with the allowed types and the current value, and hands back the
 * form's object only when the user confirms. Otherwise the value it was given comes back
 * unchanged.
 */
namespace OpenProtocolTester
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;

    using OpenProtocol;

    using System.Windows.Forms.Design;

    /// <summary>
    /// Property editor used to create/edit OpMessage objects
    /// </summary>
    internal class OpMessagePropertyEditor : UITypeEditor
    {
        /// <summary>
        /// Gets the types of objects that can be used for message creation/editing
        /// </summary>
        private static readonly Type[] AllowedMessageTypes = new Type[]
                                                                 {
                                                                     typeof(MID0001_CommunicationStart_Rev6), 
                                                                     typeof(MID0003_CommunicationStop_Rev1),
                                                                     typeof(MID0006_ApplicationDataMessageRequest_Rev1),
                                                                     typeof(MID0008_ApplicationDataMessageSubscribe_Rev1),
                                                                     typeof(MID0009_ApplicationDataMessageUnsubscribe_Rev1), 
                                                                     typeof(MID0010_ParameterSetIdRequest_Rev1),
                                                                     typeof(MID0018_SelectParameterSet_Rev1),
                                                                     typeof(MID0030_JobIdRequest_Rev2),
                                                                     typeof(MID0038_SelectJob_Rev2),
                                                                     typeof(MID0040_ToolDataRequest_Rev5), 
                                                                     typeof(MID0078_AcknowledgeAlarm_Rev1),
                                                                     typeof(MID0080_ReadTimeRequest_Rev1),
                                                                     typeof(MID0082_SetTime_Rev1), 
                                                                     typeof(MID0150_IdentifierDownloadRequest_Rev1),
                                                                     typeof(MID0157_ResetAllIdentifiers_Rev1), 
                                                                     typeof(MID0200_SetExternallyMonitoredRelays_Rev1),
                                                                     typeof(MicroTorque.MID0224_SetDigitalInputFunction_Rev1),
                                                                     typeof(MicroTorque.MID0225_ResetDigitalInputFunction_Rev1), 
                                                                     typeof(MicroTorque.MID2500_TighteningProgramDownload_Rev1)
                                                                 };

        /// <summary>
        /// Gets the edit style
        /// </summary>
        /// <param name="context">
        /// The type descriptor context.
        /// </param>
        /// <returns>
        /// Always <c>UITypeEditorEditStyle.Modal</c>
        /// </returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the property grid show an ellipsis button for the property, and clicking
            // it calls EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Shows the form that enables the user to create OpMessage objects.
        /// </summary>
        /// <param name="context">
        /// The type descriptor context.
        /// </param>
        /// <param name="provider">
        /// The provider.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The provider is asked for the Windows Forms editor service, which the property grid
            // hosts; if no such service is available, the whole block is skipped and the incoming
            // value passes straight through.
            var edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (edSvc != null)
            {
                // The form receives the shared static type array itself rather than a copy, and
                // starts from the current value, which may be null when no message has been set
                // yet.
                var form = new EditObjectForm() { AllowedTypes = AllowedMessageTypes, EditObject = value, Text = "Create/edit message" };

                // The dialog is shown through the service so that it is parented to the grid and
                // blocks until closed; any result other than OK, such as Cancel, keeps the old
                // value.
                if (DialogResult.OK == edSvc.ShowDialog(form))
                {
                    value = form.EditObject;
                }

                // EditObject is read before the form is disposed, because a form shown modally is
                // not disposed automatically when it closes.
                form.Dispose();
            }

            // The grid assigns whatever comes back to the property, so returning the unchanged
            // value means no edit took place.
            return value;
        }
    }
}
