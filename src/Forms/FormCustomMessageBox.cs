using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyncDesk.Forms
{
    /// <summary>
    /// The program's message box. ShowBox shows a message with a picture and a set of buttons,
    /// modal, and returns the caption of the button pressed. It has no close box, so one of the
    /// buttons must be pressed. It runs on the calling thread, the UI thread or a sync thread.
    /// </summary>
    public class FormCustomMessageBox : Form
    {
        public enum MsgImage { Error, SyncLogo, Task, Warning, Information, Question, Computer }
        public enum Msgbutton { OK, YesNo, ABORTRETRY }

        #region Components

        private PictureBox imgMessage;
        private Label lblMessage;

        #endregion

        /// <summary>
        /// Caption of the button that closed the box.
        /// </summary>
        private string result = "";
        private int buttonCount = 0;

        #region Initialization

        private FormCustomMessageBox(string message, string title, MsgImage image, Msgbutton buttons)
        {
            InitializeComponent();

            Text = title;
            lblMessage.Text = message;
            imgMessage.Image = GetImage(image);

            switch (buttons)
            {
                case Msgbutton.YesNo:
                    AddButton("No");
                    AddButton("Yes");
                    break;
                case Msgbutton.ABORTRETRY:
                    AddButton("Retry");
                    AddButton("Abort");
                    break;
                default:
                    AddButton("OK");
                    break;
            }

            // The box grows with the message; the buttons stand below it on the right.
            int bottom = Math.Max(lblMessage.Bottom, imgMessage.Bottom) + 15;
            ClientSize = new Size(Math.Max(lblMessage.Right + 20, 360), bottom + 40);
            for (int i = 0; i < buttonCount; i++)
                Controls[Controls.Count - buttonCount + i].Location = new Point(ClientSize.Width - 95 * (i + 1), bottom);
        }

        /// <summary>
        /// This method initializes the components (picture, message and button panel) of the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.imgMessage = new PictureBox();
            this.lblMessage = new Label();
            this.SuspendLayout();
            // 
            // imgMessage
            // 
            this.imgMessage.Location = new Point(15, 15);
            this.imgMessage.Name = "imgMessage";
            this.imgMessage.Size = new Size(48, 48);
            this.imgMessage.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new Font("Microsoft Sans Serif", 9F);
            this.lblMessage.Location = new Point(75, 15);
            this.lblMessage.MaximumSize = new Size(420, 0);
            this.lblMessage.MinimumSize = new Size(250, 48);
            this.lblMessage.Name = "lblMessage";
            // 
            // FormCustomMessageBox
            // 
            this.BackColor = Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.imgMessage);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FormCustomMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Methods

        public static string ShowBox(string message, string title, MsgImage image, Msgbutton buttons)
        {
            using (FormCustomMessageBox box = new FormCustomMessageBox(message, title, image, buttons))
            {
                box.ShowDialog();
                return box.result;
            }
        }

        /// <summary>
        /// Buttons are laid out right to left, so the first one added stands on the right.
        /// </summary>
        private void AddButton(string caption)
        {
            Button button = new Button();
            button.Text = caption;
            button.Size = new Size(80, 26);
            button.Click += delegate
            {
                result = caption;
                Close();
            };
            Controls.Add(button);
            buttonCount++;
            AcceptButton = button;
        }

        private static Image GetImage(MsgImage image)
        {
            switch (image)
            {
                case MsgImage.Error: return Properties.Resources.MsgError;
                case MsgImage.SyncLogo: return Properties.Resources.MsgSyncLogo;
                case MsgImage.Task: return Properties.Resources.MsgTask;
                case MsgImage.Warning: return Properties.Resources.MsgWarning;
                case MsgImage.Information: return Properties.Resources.MsgInformation;
                case MsgImage.Question: return Properties.Resources.MsgQuestion;
                default: return Properties.Resources.MsgComputer;
            }
        }

        #endregion
    }
}
