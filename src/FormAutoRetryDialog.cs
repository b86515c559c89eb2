/*
 * A modal question dialog that answers Yes by itself when a countdown runs out. Init must be
 * called after construction and before ShowDialog. It fills in the message, title and icon, sets
 * the seconds left and starts the timer, which the designer sets to tick once a second.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renraro.Common
{
    /// <summary>
    /// 一定時間経過したら自動的に「はい」が選択されるダイアログ
    /// </summary>
    public partial class FormAutoRetryDialog : Form
    {
        private int _wait;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="title"></param>
        /// <param name="wait"></param>
        public void Init( string msg, string title, Int32 wait )
        {
            this.labelMessage.Text = msg;
            this.Text = title;
            this.pictureBoxIcon.Image = SystemIcons.Question.ToBitmap( );
            this._wait = wait;
            this.labelSecond.Text = _wait.ToString( );
            this.timer.Start( );
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormAutoRetryDialog( )
        {
            InitializeComponent( );
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        /// <param name="sender">このメソッドを呼び出したオブジェクト</param>
        /// <param name="e">イベントの発生時の状況を特定する情報</param>
        private void buttonYes_Click( object sender, EventArgs e )
        {
            // The timer is stopped first so that a later tick cannot overwrite the user's choice.
            this.timer.Stop( );
            this.DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// 取消ボタンクリック
        /// </summary>
        /// <param name="sender">このメソッドを呼び出したオブジェクト</param>
        /// <param name="e">イベントの発生時の状況を特定する情報</param>
        private void buttonNo_Click( object sender, EventArgs e )
        {
            this.timer.Stop( );
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// タイマー経過時に残り秒数を減らし、0になったら「はい」を選択する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick( object sender, EventArgs e )
        {
            _wait--;
            this.labelSecond.Text = _wait.ToString( );
            // The check is for exactly 0, so only a positive wait ends the countdown. With a wait
            // of 3, the dialog closes as Yes on the third tick, about three seconds after Init.
            if(this._wait == 0)
            {
                this.timer.Stop( );
                // Setting DialogResult on a modal form closes it and makes ShowDialog return this
                // value.
                this.DialogResult = DialogResult.Yes;
            }
        }

    }
}
