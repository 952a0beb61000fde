/*
 * Registers a computer by name and password, passing the checkbox to the facade as the flag that
 * the new row is this computer. The name is trimmed and checked for emptiness and with
 * Utilities.IsValidInput before anything is stored. A duplicate name comes back as
 * UniqueNameExistsException. After each successful registration, ResetForm asks the facade again
 * whether this computer is registered. Once it is, the checkbox stays unchecked and disabled and
 * the password box enabled, so the next rows are for other computers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SyncDesk.BusinessLogic;

namespace SyncDesk.Forms
{
    /// <summary>
    /// This form lets the user register this computer or another one. Several computers can be
    /// registered in a row; the form is cleared after each one.
    /// </summary>
    public class FormRegisterComputer : Form
    {
        #region Components

        private Label lblTitle;
        private Label lblName;
        private Label lblPassword;
        private TextBox txtName;
        private TextBox txtPassword;
        private CheckBox chkCurrentComputer;
        private Button btnRegister;
        private Button btnClose;

        #endregion

        #region Initialization

        /// <summary>
        /// This constructor initializes the default settings of this form.
        /// </summary>
        public FormRegisterComputer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This method initializes the components (labels, input boxes and buttons) of the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblName = new Label();
            this.lblPassword = new Label();
            this.txtName = new TextBox();
            this.txtPassword = new TextBox();
            this.chkCurrentComputer = new CheckBox();
            this.btnRegister = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.lblTitle.Location = new Point(20, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Register a computer";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(20, 53);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Computer Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new Point(130, 50);
            this.txtName.MaxLength = BLComputer.MAX_NAME_LENGTH;
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(220, 20);
            this.txtName.TabIndex = 0;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(20, 88);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(130, 85);
            this.txtPassword.MaxLength = BLComputer.MAX_PASSWORD_LENGTH;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(220, 20);
            this.txtPassword.TabIndex = 1;
            // 
            // chkCurrentComputer
            // 
            this.chkCurrentComputer.AutoSize = true;
            this.chkCurrentComputer.Location = new Point(130, 118);
            this.chkCurrentComputer.Name = "chkCurrentComputer";
            this.chkCurrentComputer.TabIndex = 2;
            this.chkCurrentComputer.Text = "This is the computer I am using now";
            this.chkCurrentComputer.CheckedChanged += new EventHandler(this.chkCurrentComputer_CheckedChanged);
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new Point(130, 155);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new Size(105, 28);
            this.btnRegister.TabIndex = 3;
            this.btnRegister.Text = "Register";
            this.btnRegister.Click += new EventHandler(this.btnRegister_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(245, 155);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(105, 28);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // FormRegisterComputer
            // 
            this.AcceptButton = this.btnRegister;
            this.BackColor = Color.White;
            this.ClientSize = new Size(375, 200);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.chkCurrentComputer);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormRegisterComputer";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SyncDesk - Register Computer";
            this.VisibleChanged += new EventHandler(this.FormRegisterComputer_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Events

        /// <summary>
        /// The program keeps one instance of this form, so it is cleared each time it is shown.
        /// </summary>
        private void FormRegisterComputer_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the form is hidden; only showing it resets the boxes.
            if (Visible)
                ResetForm();
        }

        /// <summary>
        /// The password is only used when another computer completes its registration, so it is
        /// not asked for this one.
        /// </summary>
        private void chkCurrentComputer_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking enables the box again but does not bring back text cleared earlier.
            txtPassword.Enabled = !chkCurrentComputer.Checked;
            if (chkCurrentComputer.Checked)
                txtPassword.Text = "";
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            // The name is trimmed, but the password is passed exactly as typed.
            string name = txtName.Text.Trim();

            if (string.IsNullOrEmpty(name))
            {
                FormCustomMessageBox.ShowBox("Computer name cannot be empty.", " Invalid Input",
                    FormCustomMessageBox.MsgImage.Computer, FormCustomMessageBox.Msgbutton.OK);
                return;
            }

            if (!Utilities.IsValidInput(name))
            {
                FormCustomMessageBox.ShowBox("Computer name cannot contain --, ' or \" characters.", " Invalid Input",
                    FormCustomMessageBox.MsgImage.Warning, FormCustomMessageBox.Msgbutton.OK);
                return;
            }

            try
            {
                // With the box checked, the password was cleared by the checkbox handler, so "" is
                // sent.
                SyncDeskProgram.Facade.RegisterComputer(name, txtPassword.Text, chkCurrentComputer.Checked);

                FormCustomMessageBox.ShowBox("'" + name + "' has been registered.", " Computer Registered",
                    FormCustomMessageBox.MsgImage.Computer, FormCustomMessageBox.Msgbutton.OK);
                // Boxes are cleared only after success; after an error the input stays for
                // correction.
                ResetForm();
            }
            catch (UniqueNameExistsException exc)
            {
                FormCustomMessageBox.ShowBox(exc.Message, " Computer Name Exists",
                    FormCustomMessageBox.MsgImage.Warning, FormCustomMessageBox.Msgbutton.OK);
            }
            catch (Exception exc)
            {
                FormCustomMessageBox.ShowBox(exc.Message, " ERROR",
                    FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.OK);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        /// <summary>
        /// Clears the boxes. "This computer" is offered, and checked, only while this computer is
        /// not registered.
        /// </summary>
        private void ResetForm()
        {
            bool isRegistered = SyncDeskProgram.Facade.IsCurrentComputerRegistered();

            txtName.Text = "";
            txtPassword.Text = "";
            // Changing Checked fires chkCurrentComputer_CheckedChanged, which sets
            // txtPassword.Enabled to isRegistered and may clear the text. If Checked already had
            // that value no event fires, so the next lines set the boxes directly. Example: the
            // form was left unchecked and now isRegistered is true, so no event fires and the
            // password box is enabled below.
            chkCurrentComputer.Checked = !isRegistered;
            chkCurrentComputer.Enabled = !isRegistered;
            txtPassword.Enabled = isRegistered;
            txtName.Focus();
        }
    }
}
