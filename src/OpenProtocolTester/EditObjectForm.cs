using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace OpenProtocolTester
{
    /// <summary>
    /// Dialog that makes a new object of one of the allowed types, or changes the one passed in.
    /// The grid edits a copy, so Cancel leaves the object passed in as it was.
    /// </summary>
    public partial class EditObjectForm : Form
    {
        /// <summary>
        /// Gets or sets the types offered in the type list.
        /// </summary>
        public Type[] AllowedTypes { get; set; }

        /// <summary>
        /// Gets or sets the object to edit; its type is chosen when the form loads. After OK it is
        /// the edited object.
        /// </summary>
        public object EditObject { get; set; }

        public EditObjectForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fill the type list and choose the type of the object passed in.
        /// </summary>
        private void EditObjectForm_Load(object sender, EventArgs e)
        {
            foreach (Type type in this.AllowedTypes)
            {
                this.cboType.Items.Add(type.Name);
            }

            int index = this.EditObject != null ? Array.IndexOf(this.AllowedTypes, this.EditObject.GetType()) : -1;
            this.cboType.SelectedIndex = Math.Max(index, 0);
        }

        /// <summary>
        /// Show a copy of the object passed in when it is of the chosen type, a new object
        /// otherwise.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Type type = this.AllowedTypes[this.cboType.SelectedIndex];
            if (this.EditObject != null && this.EditObject.GetType() == type)
            {
                // A copy made through XML carries no parse data, so its fields stay editable.
                var serializer = new XmlSerializer(type);
                using (var writer = new StringWriter())
                {
                    serializer.Serialize(writer, this.EditObject);
                    this.pgObject.SelectedObject = serializer.Deserialize(new StringReader(writer.ToString()));
                }
            }
            else
            {
                this.pgObject.SelectedObject = Activator.CreateInstance(type);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.EditObject = this.pgObject.SelectedObject;
        }
    }
}
