namespace Renraro.Common
{
    partial class FormAutoRetryDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            if(disposing && ( components != null ))
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent( )
        {
            this.components = new System.ComponentModel.Container( );
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox( );
            this.labelMessage = new System.Windows.Forms.Label( );
            this.buttonYes = new System.Windows.Forms.Button( );
            this.buttonNo = new System.Windows.Forms.Button( );
            this.labelSecond = new System.Windows.Forms.Label( );
            this.label1 = new System.Windows.Forms.Label( );
            this.timer = new System.Windows.Forms.Timer( this.components );
            this.panel1 = new System.Windows.Forms.Panel( );
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBoxIcon ) ).BeginInit( );
            this.panel1.SuspendLayout( );
            this.SuspendLayout( );
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Location = new System.Drawing.Point( 12, 11 );
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size( 32, 32 );
            this.pictureBoxIcon.TabIndex = 0;
            this.pictureBoxIcon.TabStop = false;
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point( 58, 9 );
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size( 252, 47 );
            this.labelMessage.TabIndex = 1;
            this.labelMessage.Text = "label1";
            // 
            // buttonYes
            // 
            this.buttonYes.Location = new System.Drawing.Point( 145, 97 );
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size( 85, 33 );
            this.buttonYes.TabIndex = 3;
            this.buttonYes.Text = "はい(&Y)";
            this.buttonYes.UseVisualStyleBackColor = true;
            this.buttonYes.Click += new System.EventHandler( this.buttonYes_Click );
            // 
            // buttonNo
            // 
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNo.Location = new System.Drawing.Point( 236, 97 );
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size( 85, 33 );
            this.buttonNo.TabIndex = 4;
            this.buttonNo.Text = "いいえ(&N)";
            this.buttonNo.UseVisualStyleBackColor = true;
            this.buttonNo.Click += new System.EventHandler( this.buttonNo_Click );
            // 
            // labelSecond
            // 
            this.labelSecond.Location = new System.Drawing.Point( 58, 68 );
            this.labelSecond.Name = "labelSecond";
            this.labelSecond.Size = new System.Drawing.Size( 30, 19 );
            this.labelSecond.TabIndex = 5;
            this.labelSecond.Text = "999";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point( 94, 68 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 146, 19 );
            this.label1.TabIndex = 6;
            this.label1.Text = "秒後に再試行します。";
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler( this.timer_Tick );
            // 
            // panel1
            // 
            this.panel1.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add( this.pictureBoxIcon );
            this.panel1.Controls.Add( this.label1 );
            this.panel1.Controls.Add( this.labelMessage );
            this.panel1.Controls.Add( this.labelSecond );
            this.panel1.Location = new System.Drawing.Point( 0, 0 );
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size( 330, 91 );
            this.panel1.TabIndex = 7;
            // 
            // FormAutoRetryDialog
            // 
            this.AcceptButton = this.buttonYes;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonNo;
            this.ClientSize = new System.Drawing.Size( 324, 136 );
            this.ControlBox = false;
            this.Controls.Add( this.panel1 );
            this.Controls.Add( this.buttonNo );
            this.Controls.Add( this.buttonYes );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAutoRetryDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormAutoRetryDialog";
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBoxIcon ) ).EndInit( );
            this.panel1.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxIcon;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Button buttonYes;
        private System.Windows.Forms.Button buttonNo;
        private System.Windows.Forms.Label labelSecond;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Panel panel1;
    }
}
