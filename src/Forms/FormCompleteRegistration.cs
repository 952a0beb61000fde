/*
 * Lists the computers registered without a MAC address and lets the user claim one of them for
 * this machine. Choosing an entry asks the facade whether that computer has a password, and the
 * password box is enabled only in that case. Complete sends the chosen id and the typed text to
 * the facade, which returns false when the password is wrong. Register as new opens
 * FormRegisterComputer modally and closes this form once the facade reports this computer
 * registered. The list is filled once, on Load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SyncDesk.BusinessLogic;
using SyncDesk.Entities;

namespace SyncDesk.Forms
{
    /// <summary>
    /// This form lets this computer take up a registration made on another computer, or register
    /// itself as a new computer instead.
    /// </summary>
    public class FormCompleteRegistration : Form
    {
        #region Components

        private Label lblTitle;
        private ListBox lstComputers;
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnComplete;
        private Button btnRegisterNew;
        private Button btnClose;

        #endregion

        #region Initialization

        /// <summary>
        /// This constructor initializes the default settings of this form.
        /// </summary>
        public FormCompleteRegistration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This method initializes the components (list, input box and buttons) of the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lstComputers = new ListBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.btnComplete = new Button();
            this.btnRegisterNew = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new Point(20, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(380, 35);
            this.lblTitle.Text = "This computer is not recognized yet. If it has been registered on another computer, choose its name:";
            // 
            // lstComputers
            // 
            this.lstComputers.DisplayMember = "ComputerName";
            this.lstComputers.Location = new Point(20, 55);
            this.lstComputers.Name = "lstComputers";
            this.lstComputers.Size = new Size(380, 120);
            this.lstComputers.TabIndex = 0;
            this.lstComputers.SelectedIndexChanged += new EventHandler(this.lstComputers_SelectedIndexChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(20, 190);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Enabled = false;
            this.txtPassword.Location = new Point(100, 187);
            this.txtPassword.MaxLength = BLComputer.MAX_PASSWORD_LENGTH;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(300, 20);
            this.txtPassword.TabIndex = 1;
            // 
            // btnComplete
            // 
            this.btnComplete.Location = new Point(20, 225);
            this.btnComplete.Name = "btnComplete";
            this.btnComplete.Size = new Size(120, 28);
            this.btnComplete.TabIndex = 2;
            this.btnComplete.Text = "Complete";
            this.btnComplete.Click += new EventHandler(this.btnComplete_Click);
            // 
            // btnRegisterNew
            // 
            this.btnRegisterNew.Location = new Point(150, 225);
            this.btnRegisterNew.Name = "btnRegisterNew";
            this.btnRegisterNew.Size = new Size(140, 28);
            this.btnRegisterNew.TabIndex = 3;
            this.btnRegisterNew.Text = "Register as new";
            this.btnRegisterNew.Click += new EventHandler(this.btnRegisterNew_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(300, 225);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(100, 28);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // FormCompleteRegistration
            // 
            this.AcceptButton = this.btnComplete;
            this.BackColor = Color.White;
            this.ClientSize = new Size(420, 270);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lstComputers);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnComplete);
            this.Controls.Add(this.btnRegisterNew);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormCompleteRegistration";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SyncDesk - Complete Registration";
            this.Load += new EventHandler(this.FormCompleteRegistration_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Events

        private void FormCompleteRegistration_Load(object sender, EventArgs e)
        {
            foreach (Computer computer in SyncDeskProgram.Facade.GetUnrecognizedComputerList())
                lstComputers.Items.Add(computer);
        }

        /// <summary>
        /// The password box is only enabled for a computer that was registered with a password.
        /// </summary>
        private void lstComputers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when the selection is cleared.
            Computer computer = (Computer)lstComputers.SelectedItem;
            // Clearing on every change keeps a password typed for one computer from being sent for
            // another.
            txtPassword.Text = "";
            // The && stops the facade from being queried when nothing is selected.
            txtPassword.Enabled = computer != null && SyncDeskProgram.Facade.CheckSetPassword(computer.ComputerID);
        }

        private void btnComplete_Click(object sender, EventArgs e)
        {
            Computer computer = (Computer)lstComputers.SelectedItem;

            // The Complete button stays enabled without a selection, so the check is made here.
            if (computer == null)
            {
                FormCustomMessageBox.ShowBox("None of the computers is selected. Please select one and try again!",
                    " Computer not selected", FormCustomMessageBox.MsgImage.Computer, FormCustomMessageBox.Msgbutton.OK);
                return;
            }

            try
            {
                // A disabled box was cleared on selection, so a computer without a password is
                // sent "".
                if (!SyncDeskProgram.Facade.CompleteComputerRegistration(computer.ComputerID, txtPassword.Text))
                {
                    FormCustomMessageBox.ShowBox("The password is wrong. Please try again.", " Wrong Password",
                        FormCustomMessageBox.MsgImage.Warning, FormCustomMessageBox.Msgbutton.OK);
                    return;
                }

                FormCustomMessageBox.ShowBox("This computer is now recognized as '" + computer.ComputerName + "'.",
                    " Registration Completed", FormCustomMessageBox.MsgImage.Computer, FormCustomMessageBox.Msgbutton.OK);
                // The form closes only on success; after a wrong password or an error it stays
                // open for another try.
                Close();
            }
            catch (Exception exc)
            {
                FormCustomMessageBox.ShowBox(exc.Message, " ERROR",
                    FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.OK);
            }
        }

        private void btnRegisterNew_Click(object sender, EventArgs e)
        {
            new FormRegisterComputer().ShowDialog();

            // ShowDialog blocks until the register form closes, and the user may have registered
            // only other computers there, so this check decides whether to close.
            if (SyncDeskProgram.Facade.IsCurrentComputerRegistered())
                Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
