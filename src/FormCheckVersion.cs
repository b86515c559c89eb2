using System;
using System.Windows.Forms;

namespace Renraro.Common
{
    /// <summary>
    /// 新しいバージョンをダウンロードするか確認するダイアログ
    /// </summary>
    public partial class FormCheckVersion : Form
    {
        /// <summary>
        /// ダウンロード後にセットアップを実行するか
        /// </summary>
        public bool Setup
        {
            get { return this.checkBoxSetup.Checked; }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="msg">メッセージ</param>
        public void Init( String msg )
        {
            this.labelMessage.Text = msg;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormCheckVersion( )
        {
            InitializeComponent( );
        }
    }
}
