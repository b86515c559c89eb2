using System;
using System.Windows.Forms;

namespace Renraro.Common
{
    /// <summary>
    /// エラー内容を表示するダイアログ
    /// </summary>
    public partial class FormError : Form
    {
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="msg1">メッセージ</param>
        /// <param name="msg2">詳細(スタックトレースなど)</param>
        public void Init( String title, String msg1, String msg2 )
        {
            this.Text = title;
            this.labelMessage.Text = msg1;
            this.textBoxDetail.Text = msg2;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormError( )
        {
            InitializeComponent( );
        }
    }
}
