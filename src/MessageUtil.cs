using System;
using System.Windows.Forms;

namespace Renraro.Common
{
    /// <summary>
    /// メッセージ表示ユーティリティクラス
    /// </summary>
    public static class MessageUtil
    {
        /// <summary>
        /// 情報メッセージを表示する
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="msg">メッセージ</param>
        /// <param name="title">タイトル</param>
        public static void Infomation( IWin32Window owner, String msg, String title )
        {
            MessageBox.Show( owner, msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information );
        }
    }
}
