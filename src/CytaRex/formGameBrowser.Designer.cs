namespace CytaRex
{
    partial class formGameBrowser
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // stops the character animation with the window
                characterTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gamePanel = new System.Windows.Forms.Panel();
            this.pictureBoxLink = new System.Windows.Forms.PictureBox();
            this.pictureCharacters = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.pictureTwitter = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCharacters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTwitter)).BeginInit();
            this.SuspendLayout();
            // 
            // gamePanel
            // 
            this.gamePanel.AutoScroll = true;
            this.gamePanel.Location = new System.Drawing.Point(0, 56);
            this.gamePanel.Name = "gamePanel";
            this.gamePanel.Size = new System.Drawing.Size(404, 434);
            this.gamePanel.TabIndex = 1;
            // 
            // pictureBoxLink
            // 
            this.pictureBoxLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxLink.Image = global::CytaRex.Properties.Resources.link;
            this.pictureBoxLink.Location = new System.Drawing.Point(224, 547);
            this.pictureBoxLink.Name = "pictureBoxLink";
            this.pictureBoxLink.Size = new System.Drawing.Size(178, 12);
            this.pictureBoxLink.TabIndex = 4;
            this.pictureBoxLink.TabStop = false;
            this.pictureBoxLink.Click += new System.EventHandler(this.pictureBoxLink_Click);
            // 
            // pictureCharacters
            // 
            this.pictureCharacters.Image = global::CytaRex.Properties.Resources.characters1;
            this.pictureCharacters.Location = new System.Drawing.Point(-3, 452);
            this.pictureCharacters.Name = "pictureCharacters";
            this.pictureCharacters.Size = new System.Drawing.Size(144, 112);
            this.pictureCharacters.TabIndex = 2;
            this.pictureCharacters.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::CytaRex.Properties.Resources.thick_divider;
            this.pictureBox1.Location = new System.Drawing.Point(0, 494);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(404, 4);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // picLogo
            // 
            this.picLogo.BackgroundImage = global::CytaRex.Properties.Resources.logo;
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picLogo.Location = new System.Drawing.Point(0, 0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(404, 50);
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // pictureTwitter
            // 
            this.pictureTwitter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureTwitter.Image = global::CytaRex.Properties.Resources.twitter;
            this.pictureTwitter.Location = new System.Drawing.Point(286, 527);
            this.pictureTwitter.Name = "pictureTwitter";
            this.pictureTwitter.Size = new System.Drawing.Size(116, 14);
            this.pictureTwitter.TabIndex = 5;
            this.pictureTwitter.TabStop = false;
            this.pictureTwitter.Click += new System.EventHandler(this.pictureTwitter_Click);
            // 
            // formGameBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ClientSize = new System.Drawing.Size(404, 561);
            this.Controls.Add(this.pictureTwitter);
            this.Controls.Add(this.pictureBoxLink);
            this.Controls.Add(this.pictureCharacters);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.gamePanel);
            this.Controls.Add(this.picLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formGameBrowser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Game Browser";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCharacters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTwitter)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Panel gamePanel;
        private System.Windows.Forms.PictureBox pictureCharacters;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBoxLink;
        private System.Windows.Forms.PictureBox pictureTwitter;
    }
}
