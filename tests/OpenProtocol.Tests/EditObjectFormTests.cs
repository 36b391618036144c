/*
 * Drives the message editor dialog. Each test opens it on a parameter set message, with two
 * allowed types, changes it through the grid or the type box, and closes it with OK or Cancel. The
 * message passed in keeps its value of 3 in both tests, so the edits go to a separate object.
 */
using System.ComponentModel;
using System.Windows.Forms;
using OpenProtocolTester;
using Xunit;

namespace OpenProtocol.Tests
{
    public class EditObjectFormTests
    {
        private readonly MID0018_SelectParameterSet_Rev1 m_original = new MID0018_SelectParameterSet_Rev1() { ParameterSetId = 3 };

        private EditObjectForm Open()
        {
            var form = new EditObjectForm() { AllowedTypes = new[] { typeof(MID0038_SelectJob_Rev2), typeof(MID0018_SelectParameterSet_Rev1) }, EditObject = this.m_original };
            form.Show();
            return form;
        }

        /// <summary>
        /// Sets a field on the object the grid is editing, which is not the message passed in. The
        /// assert makes a read-only descriptor fail the test before SetValue is tried.
        /// </summary>
        private static void SetField(EditObjectForm form, string name, object value)
        {
            object edited = form.Find<PropertyGrid>("pgObject").SelectedObject;
            PropertyDescriptor field = TypeDescriptor.GetProperties(edited)[name];
            Assert.False(field.IsReadOnly);
            field.SetValue(edited, value);
        }

        [Fact]
        public void OkGivesTheEditedMessageOrANewOneOfTheChosenType()
        {
            using (EditObjectForm form = this.Open())
            {
                Assert.Equal("MID0018_SelectParameterSet_Rev1", form.Find<ComboBox>("cboType").Text);
                SetField(form, "ParameterSetId", 5);
                form.Press("btnOK");
                Assert.Equal(5, ((MID0018_SelectParameterSet_Rev1)form.EditObject).ParameterSetId);
            }

            using (EditObjectForm form = this.Open())
            {
                // Index 0 is MID0038_SelectJob_Rev2, the first allowed type. OK then returns a new
                // message of that type, checked by the MID a fresh instance carries.
                form.Find<ComboBox>("cboType").SelectedIndex = 0;
                form.Press("btnOK");
                Assert.Equal(new MID0038_SelectJob_Rev2().Header.MID, Assert.IsType<MID0038_SelectJob_Rev2>(form.EditObject).Header.MID);
            }

            Assert.Equal(3, this.m_original.ParameterSetId);
        }

        [Fact]
        public void CancelLeavesTheMessagePassedInAsItWas()
        {
            using (EditObjectForm form = this.Open())
            {
                SetField(form, "ParameterSetId", 9);
                // The header's MID stays read-only even on a message made in the tester, while its
                // data fields can be edited.
                Assert.True(TypeDescriptor.GetProperties(this.m_original.Header)["MID"].IsReadOnly);
                form.Press("btnCancel");
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
                Assert.Same(this.m_original, form.EditObject);
                Assert.Equal(3, this.m_original.ParameterSetId);
            }
        }
    }
}
