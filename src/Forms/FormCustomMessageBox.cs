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
        private FlowLayoutPanel pnlButtons;

        #endregion

        /// <summary>
        /// Caption of the button that closed the box.
        /// </summary>
        private string result = "";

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
        }

        /// <summary>
        /// This method initializes the components (picture, message and button panel) of the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.imgMessage = new PictureBox();
            this.lblMessage = new Label();
            this.pnlButtons = new FlowLayoutPanel();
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
            // pnlButtons
            // 
            this.pnlButtons.AutoSize = true;
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new Padding(10);
            // 
            // FormCustomMessageBox
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.imgMessage);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FormCustomMessageBox";
            this.Padding = new Padding(0, 0, 15, 0);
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
            pnlButtons.Controls.Add(button);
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
