/*
 * Shows an about window with two pages that sit on top of each other, and lets the user switch
 * between them. On load, the designer text of both labels is replaced and the about page is shown.
 * The two tab buttons overlap each other, and so do the two panels. DisplayAboutUs and
 * DisplayAcknowledgements each change the background images, fonts, visibility and stacking order,
 * so only one button and one panel look selected at a time. Three picture clicks open outside
 * pages, and the home picture closes the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using SyncDesk.Properties;

namespace SyncDesk.Forms
{
    public partial class FormAboutUs : Form
    {
        public FormAboutUs()
        {
            // Creates the controls and attaches the Load and Click handlers, so every field used
            // below is null until this runs.
            InitializeComponent();
        }

        private void FormAboutUs_Load(object sender, EventArgs e)
        {
            // Overwrites the designer text using "\n" line breaks; the label is AutoSize, so it
            // grows to fit the added last line.
            this.lblAboutUsContent.Text = "SyncDesk was brought to you by:" +
                                          "\n\n" + 
                                          "o Alex       o Bella" + "\n" + 
                                          "o Chris     o Dana" + "\n" +
                                          "o Eli          o Fern" + 
                                          "\n\n" + 
                                          "You can email us at syncdesk(dot)team@mail.example" +
                                          "\n\nAlternatively, find us at these places:";

            this.lblThanks.Text = "RendaTia would like to thank the following people:" +
                                   "\n\n" +
                                   "o Dr Jordan P. Lee" + "\n" +
                                   "    For the time, guidance and support he has given us " + "\n" +
                                   "    during development" +
                                   "\n\n" +
                                   "o Our Friends" + "\n" +
                                   "    For being supportive and so gracious in helping us " + "\n" +
                                   "    test SyncDesk in its early stages";

            // Runs after both texts are set, so the window opens with the about panel shown and
            // its button marked as selected.
            DisplayAboutUs();
        }

        private void imgYoutube_Click(object sender, EventArgs e)
        {
            // Each link handler starts a process from a fixed address; any exception from
            // Process.Start is not caught here.
            ProcessStartInfo start = new ProcessStartInfo("http://videos.example/user/syncdesk");
            Process.Start(start);
        }

        private void imgFacebook_Click(object sender, EventArgs e)
        {
            ProcessStartInfo start = new ProcessStartInfo("http://social.example/group/syncdesk");
            Process.Start(start);
        }

        private void imgGoogle_Click(object sender, EventArgs e)
        {
            ProcessStartInfo start = new ProcessStartInfo("http://code.example/p/syncdesk");
            Process.Start(start);
        }

        private void btnAboutUs_Click(object sender, EventArgs e)
        {
            DisplayAboutUs();
        }
        private void btnAcknowledgements_Click(object sender, EventArgs e)
        {
            DisplayAcknowledgements();
        }

        /// <summary>
        /// The buttons overlap (one spans y 12–62, the other y 50–100), so BringToFront draws the
        /// chosen one on top; the panels share location and size, so only the visible, raised panel
        /// shows.
        /// </summary>
        private void DisplayAboutUs()
        {
            this.btnAboutUs.BackgroundImage = Resources.aboutUsButtonBack_1st;
            this.btnAcknowledgements.BackgroundImage = Resources.aboutUsButtonBack_1stDisabled;
            btnAboutUs.BringToFront();
            btnAboutUs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            btnAcknowledgements.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular);

            pnlAboutUs.Visible = true;
            pnlAcknowledgements.Visible = false;
            pnlAboutUs.BringToFront();
        }
        /// <summary>
        /// Mirrors DisplayAboutUs with the roles swapped; keep both in step so the two states stay
        /// symmetric.
        /// </summary>
        private void DisplayAcknowledgements()
        {
            this.btnAcknowledgements.BackgroundImage = Resources.aboutUsButtonBack_1st;
            this.btnAboutUs.BackgroundImage = Resources.aboutUsButtonBack_1stDisabled;
            btnAcknowledgements.BringToFront();
            btnAcknowledgements.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            btnAboutUs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular);


            pnlAcknowledgements.Visible = true;
            pnlAboutUs.Visible = false;
            pnlAcknowledgements.BringToFront();
        }

        private void imgHome_Click(object sender, EventArgs e)
        {
            // Closing here is the form's only exit control apart from the title bar.
            this.Close();
        }
    }
}
