namespace Renraro.Common
{
    partial class FormCheckVersion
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
            this.labelMessage = new System.Windows.Forms.Label( );
            this.checkBoxSetup = new System.Windows.Forms.CheckBox( );
            this.buttonYes = new System.Windows.Forms.Button( );
            this.buttonNo = new System.Windows.Forms.Button( );
            this.panel1 = new System.Windows.Forms.Panel( );
            this.panel1.SuspendLayout( );
            this.SuspendLayout( );
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point( 12, 9 );
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size( 306, 73 );
            this.labelMessage.TabIndex = 1;
            this.labelMessage.Text = "label1";
            // 
            // checkBoxSetup
            // 
            this.checkBoxSetup.Location = new System.Drawing.Point( 12, 97 );
            this.checkBoxSetup.Name = "checkBoxSetup";
            this.checkBoxSetup.Size = new System.Drawing.Size( 306, 24 );
            this.checkBoxSetup.TabIndex = 2;
            this.checkBoxSetup.Text = "ダウンロード後にセットアップを実行する";
            this.checkBoxSetup.UseVisualStyleBackColor = true;
            // 
            // buttonYes
            // 
            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonYes.Location = new System.Drawing.Point( 145, 127 );
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size( 85, 33 );
            this.buttonYes.TabIndex = 3;
            this.buttonYes.Text = "はい(&Y)";
            this.buttonYes.UseVisualStyleBackColor = true;
            // 
            // buttonNo
            // 
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNo.Location = new System.Drawing.Point( 236, 127 );
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size( 85, 33 );
            this.buttonNo.TabIndex = 4;
            this.buttonNo.Text = "いいえ(&N)";
            this.buttonNo.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add( this.labelMessage );
            this.panel1.Location = new System.Drawing.Point( 0, 0 );
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size( 330, 91 );
            this.panel1.TabIndex = 0;
            // 
            // FormCheckVersion
            // 
            this.AcceptButton = this.buttonYes;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonNo;
            this.ClientSize = new System.Drawing.Size( 324, 166 );
            this.Controls.Add( this.panel1 );
            this.Controls.Add( this.checkBoxSetup );
            this.Controls.Add( this.buttonNo );
            this.Controls.Add( this.buttonYes );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCheckVersion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "最新版の確認";
            this.panel1.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.CheckBox checkBoxSetup;
        private System.Windows.Forms.Button buttonYes;
        private System.Windows.Forms.Button buttonNo;
        private System.Windows.Forms.Panel panel1;
    }
}
