namespace SyncDesk.Forms
{
    partial class FormAboutUs
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAboutUs));
            this.btnAboutUs = new System.Windows.Forms.Button();
            this.btnAcknowledgements = new System.Windows.Forms.Button();
            this.pnlAboutUs = new System.Windows.Forms.Panel();
            this.imgYoutube = new System.Windows.Forms.PictureBox();
            this.imgFacebook = new System.Windows.Forms.PictureBox();
            this.imgGoogle = new System.Windows.Forms.PictureBox();
            this.lblAboutUsContent = new System.Windows.Forms.Label();
            this.imgLogo = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlAcknowledgements = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblThanks = new System.Windows.Forms.Label();
            this.imgHome = new System.Windows.Forms.PictureBox();
            this.pnlAboutUs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgYoutube)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgFacebook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgGoogle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).BeginInit();
            this.pnlAcknowledgements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgHome)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAboutUs
            // 
            this.btnAboutUs.BackColor = System.Drawing.Color.Transparent;
            this.btnAboutUs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAboutUs.BackgroundImage")));
            this.btnAboutUs.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAboutUs.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Wheat;
            this.btnAboutUs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAboutUs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAboutUs.Location = new System.Drawing.Point(7, 12);
            this.btnAboutUs.Name = "btnAboutUs";
            this.btnAboutUs.Size = new System.Drawing.Size(90, 50);
            this.btnAboutUs.TabIndex = 0;
            this.btnAboutUs.Text = "About Us";
            this.btnAboutUs.UseVisualStyleBackColor = false;
            this.btnAboutUs.Click += new System.EventHandler(this.btnAboutUs_Click);
            // 
            // btnAcknowledgements
            // 
            this.btnAcknowledgements.BackColor = System.Drawing.Color.Transparent;
            this.btnAcknowledgements.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAcknowledgements.BackgroundImage")));
            this.btnAcknowledgements.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAcknowledgements.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Wheat;
            this.btnAcknowledgements.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAcknowledgements.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAcknowledgements.Location = new System.Drawing.Point(7, 50);
            this.btnAcknowledgements.Name = "btnAcknowledgements";
            this.btnAcknowledgements.Size = new System.Drawing.Size(90, 50);
            this.btnAcknowledgements.TabIndex = 1;
            this.btnAcknowledgements.Text = "Our Thanks";
            this.toolTip.SetToolTip(this.btnAcknowledgements, "Acknowledgements");
            this.btnAcknowledgements.UseVisualStyleBackColor = false;
            this.btnAcknowledgements.Click += new System.EventHandler(this.btnAcknowledgements_Click);
            // 
            // pnlAboutUs
            // 
            this.pnlAboutUs.BackColor = System.Drawing.Color.Transparent;
            this.pnlAboutUs.BackgroundImage = global::SyncDesk.Properties.Resources.AboutUsBackground;
            this.pnlAboutUs.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlAboutUs.Controls.Add(this.imgYoutube);
            this.pnlAboutUs.Controls.Add(this.imgFacebook);
            this.pnlAboutUs.Controls.Add(this.imgGoogle);
            this.pnlAboutUs.Controls.Add(this.lblAboutUsContent);
            this.pnlAboutUs.Controls.Add(this.imgLogo);
            this.pnlAboutUs.Location = new System.Drawing.Point(92, 12);
            this.pnlAboutUs.Name = "pnlAboutUs";
            this.pnlAboutUs.Size = new System.Drawing.Size(370, 300);
            this.pnlAboutUs.TabIndex = 2;
            // 
            // imgYoutube
            // 
            this.imgYoutube.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgYoutube.Image = global::SyncDesk.Properties.Resources.YouTube;
            this.imgYoutube.Location = new System.Drawing.Point(209, 229);
            this.imgYoutube.Name = "imgYoutube";
            this.imgYoutube.Size = new System.Drawing.Size(42, 42);
            this.imgYoutube.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgYoutube.TabIndex = 4;
            this.imgYoutube.TabStop = false;
            this.toolTip.SetToolTip(this.imgYoutube, "Watch our videos on Youtube!");
            this.imgYoutube.Click += new System.EventHandler(this.imgYoutube_Click);
            // 
            // imgFacebook
            // 
            this.imgFacebook.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgFacebook.Image = global::SyncDesk.Properties.Resources.Facebook;
            this.imgFacebook.Location = new System.Drawing.Point(161, 229);
            this.imgFacebook.Name = "imgFacebook";
            this.imgFacebook.Size = new System.Drawing.Size(42, 42);
            this.imgFacebook.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgFacebook.TabIndex = 3;
            this.imgFacebook.TabStop = false;
            this.toolTip.SetToolTip(this.imgFacebook, "Find SyncDesk on Facebook!");
            this.imgFacebook.Click += new System.EventHandler(this.imgFacebook_Click);
            // 
            // imgGoogle
            // 
            this.imgGoogle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgGoogle.Image = global::SyncDesk.Properties.Resources.google_256;
            this.imgGoogle.Location = new System.Drawing.Point(115, 229);
            this.imgGoogle.Name = "imgGoogle";
            this.imgGoogle.Size = new System.Drawing.Size(35, 35);
            this.imgGoogle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgGoogle.TabIndex = 2;
            this.imgGoogle.TabStop = false;
            this.toolTip.SetToolTip(this.imgGoogle, "Join our google group for updates and discussions!");
            this.imgGoogle.Click += new System.EventHandler(this.imgGoogle_Click);
            // 
            // lblAboutUsContent
            // 
            this.lblAboutUsContent.AutoSize = true;
            this.lblAboutUsContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAboutUsContent.Location = new System.Drawing.Point(28, 77);
            this.lblAboutUsContent.Name = "lblAboutUsContent";
            this.lblAboutUsContent.Size = new System.Drawing.Size(249, 105);
            this.lblAboutUsContent.TabIndex = 1;
            this.lblAboutUsContent.Text = "SyncDesk was brought to you by:\r\n\r\n o Alex                   o Bella\r\n o Chris                  o Dana\r\n o Eli                        o Fern\r\n\r\nYou can contact us at syncdesk.team@mail.example";
            // 
            // imgLogo
            // 
            this.imgLogo.Image = global::SyncDesk.Properties.Resources.RendaTia_Logo;
            this.imgLogo.Location = new System.Drawing.Point(77, -6);
            this.imgLogo.Name = "imgLogo";
            this.imgLogo.Size = new System.Drawing.Size(208, 84);
            this.imgLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgLogo.TabIndex = 0;
            this.imgLogo.TabStop = false;
            // 
            // pnlAcknowledgements
            // 
            this.pnlAcknowledgements.BackColor = System.Drawing.Color.Transparent;
            this.pnlAcknowledgements.BackgroundImage = global::SyncDesk.Properties.Resources.AboutUsBackground;
            this.pnlAcknowledgements.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlAcknowledgements.Controls.Add(this.pictureBox1);
            this.pnlAcknowledgements.Controls.Add(this.lblThanks);
            this.pnlAcknowledgements.Location = new System.Drawing.Point(92, 12);
            this.pnlAcknowledgements.Name = "pnlAcknowledgements";
            this.pnlAcknowledgements.Size = new System.Drawing.Size(370, 300);
            this.pnlAcknowledgements.TabIndex = 5;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(75, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(220, 60);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // lblThanks
            // 
            this.lblThanks.AutoSize = true;
            this.lblThanks.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThanks.Location = new System.Drawing.Point(28, 93);
            this.lblThanks.Name = "lblThanks";
            this.lblThanks.Size = new System.Drawing.Size(296, 120);
            this.lblThanks.TabIndex = 1;
            this.lblThanks.Text = resources.GetString("lblThanks.Text");
            // 
            // imgHome
            // 
            this.imgHome.BackColor = System.Drawing.Color.Transparent;
            this.imgHome.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgHome.Image = global::SyncDesk.Properties.Resources.roundHome;
            this.imgHome.Location = new System.Drawing.Point(15, 239);
            this.imgHome.Name = "imgHome";
            this.imgHome.Size = new System.Drawing.Size(62, 62);
            this.imgHome.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgHome.TabIndex = 6;
            this.imgHome.TabStop = false;
            this.imgHome.Click += new System.EventHandler(this.imgHome_Click);
            // 
            // FormAboutUs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(472, 327);
            this.Controls.Add(this.imgHome);
            this.Controls.Add(this.pnlAboutUs);
            this.Controls.Add(this.btnAboutUs);
            this.Controls.Add(this.btnAcknowledgements);
            this.Controls.Add(this.pnlAcknowledgements);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(488, 363);
            this.MinimumSize = new System.Drawing.Size(488, 363);
            this.Name = "FormAboutUs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = " ";
            this.Text = "SyncDesk - About Us";
            this.Load += new System.EventHandler(this.FormAboutUs_Load);
            this.pnlAboutUs.ResumeLayout(false);
            this.pnlAboutUs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgYoutube)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgFacebook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgGoogle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).EndInit();
            this.pnlAcknowledgements.ResumeLayout(false);
            this.pnlAcknowledgements.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgHome)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnAboutUs;
        private System.Windows.Forms.Button btnAcknowledgements;
        private System.Windows.Forms.Panel pnlAboutUs;
        private System.Windows.Forms.PictureBox imgLogo;
        private System.Windows.Forms.Label lblAboutUsContent;
        private System.Windows.Forms.PictureBox imgGoogle;
        private System.Windows.Forms.PictureBox imgYoutube;
        private System.Windows.Forms.PictureBox imgFacebook;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel pnlAcknowledgements;
        private System.Windows.Forms.Label lblThanks;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox imgHome;
    }
}
