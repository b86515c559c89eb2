/*
 * Tests version helpers, the error and auto-retry dialogs, the update check and the HTTP download
 * against a loopback HTTP server that the constructor starts on a free port. Modal dialogs are
 * answered by Drive, a UI timer that hands each newly shown top form to a callback, so ShowDialog
 * calls return without a user. The server serves fixed bytes for one setup path, returns 404 for
 * everything else and counts every request in _requests. xUnit builds a fresh instance per test,
 * so each test gets its own server and counter, and Dispose closes it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Renraro.Common.Tests
{
    /// <summary>
    /// 共通ユーティリティとダイアログのテスト(フォームを使うため1クラスで順に実行する)
    /// </summary>
    public class CommonUtilTests : IDisposable
    {
        /// <summary>
        /// 更新サーバが返すセットアップの内容
        /// </summary>
        private static readonly byte[] SetupBytes = { 0x4D, 0x5A, 0x00, 0xFF };

        /// <summary>
        /// 更新サーバ
        /// </summary>
        private HttpListener _server = new HttpListener( );

        /// <summary>
        /// 更新サーバへのリクエスト数
        /// </summary>
        private Int32 _requests;

        /// <summary>
        /// 更新サーバのURL
        /// </summary>
        private String _url;

        /// <summary>
        /// 127.0.0.1で更新サーバを起動する。/Setup-9.0.0.0.exeだけがあり、他は404を返す
        /// </summary>
        public CommonUtilTests( )
        {
            // Binding port 0 lets the OS pick a free port, and the listener is stopped at once so
            // HttpListener can take that port.
            TcpListener free = new TcpListener( IPAddress.Loopback, 0 );
            free.Start( );
            this._url = "http://127.0.0.1:" + ( (IPEndPoint)free.LocalEndpoint ).Port + "/";
            free.Stop( );
            this._server.Prefixes.Add( this._url );
            this._server.Start( );
            new Thread( ( ) =>
            {
                // GetContext throws once Dispose closes the listener, and the empty catch lets
                // that end the background thread quietly.
                try
                {
                    while(true)
                    {
                        HttpListenerContext ctx = this._server.GetContext( );
                        // Requests are counted before routing, so even 404 requests show up; the
                        // No test relies on this being zero.
                        Interlocked.Increment( ref this._requests );
                        if(ctx.Request.Url.AbsolutePath == "/Setup-9.0.0.0.exe")
                        {
                            ctx.Response.OutputStream.Write( SetupBytes, 0, SetupBytes.Length );
                        }
                        else
                        {
                            ctx.Response.StatusCode = 404;
                        }
                        // Closing the response completes the reply in both branches.
                        ctx.Response.Close( );
                    }
                }
                catch(Exception)
                {
                }
            } ) { IsBackground = true }.Start( );
        }

        /// <summary>
        /// 更新サーバを止める
        /// </summary>
        public void Dispose( )
        {
            this._server.Close( );
        }

        /// <summary>
        /// 開いたダイアログを順に操作するタイマーを開始する
        /// </summary>
        private static System.Windows.Forms.Timer Drive( Action<Form> action )
        {
            // done remembers the last form handled, so each dialog is acted on once even though
            // the timer keeps firing every 200 ms.
            Form done = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer( );
            timer.Interval = 200;
            timer.Tick += ( s, e ) =>
            {
                // Only the last entry in OpenForms is examined, and it is acted on only once it is
                // visible.
                Form f = Application.OpenForms.Count == 0 ? null : Application.OpenForms[ Application.OpenForms.Count - 1 ];
                if(f != null && f != done && f.Visible)
                {
                    done = f;
                    action( f );
                }
            };
            // A Windows Forms timer ticks on the UI thread's message loop, which keeps running
            // inside ShowDialog, so the callback fires while the dialog is modal; disposing the
            // returned timer stops it.
            timer.Start( );
            return timer;
        }

        /// <summary>
        /// フォームのボタンをクリックする
        /// </summary>
        private static void Click( Form f, String name )
        {
            ( (Button)f.Controls.Find( name, true )[ 0 ] ).PerformClick( );
        }

        /// <summary>
        /// バージョンを解析でき、範囲外例外を発生させる
        /// </summary>
        [Fact]
        public void GetVersionAndRaise( )
        {
            Assert.Equal( new Version( "1.0.0" ), CommonUtil.GetVersion( ) );
            Assert.Throws<ArgumentOutOfRangeException>( ( ) => CommonUtil.RaiseArgumentOutOfRangeException( ) );
        }

        /// <summary>
        /// 待ち時間が過ぎると自動的に「はい」になる
        /// </summary>
        [Fact]
        public void FormAutoRetryDialog_ReturnsYesAfterWait( )
        {
            using(FormAutoRetryDialog f = new FormAutoRetryDialog( ))
            {
                f.Init( "接続できません。", "再試行", 1 );
                // With a wait of 1 and no input, the dialog must close itself with Yes.
                Assert.Equal( DialogResult.Yes, f.ShowDialog( ) );
            }
        }

        /// <summary>
        /// エラーダイアログにタイトル・メッセージ・詳細が表示され、OKで閉じる
        /// </summary>
        [Fact]
        public void ShowErrror_ShowsTextsAndClosesOnOk( )
        {
            String seen = null;
            using(Drive( f =>
            {
                seen = f.Text + "|" + f.Controls.Find( "labelMessage", true )[ 0 ].Text + "|" + f.Controls.Find( "textBoxDetail", true )[ 0 ].Text;
                Click( f, "buttonOK" );
            } ))
            {
                // ShowErrror blocks until the Drive callback has read the three texts and clicked
                // OK.
                CommonUtil.ShowErrror( "エラー", "処理に失敗しました。", "at Main( )" );
            }
            Assert.Equal( "エラー|処理に失敗しました。|at Main( )", seen );
        }

        /// <summary>
        /// 新しくないバージョンではダイアログを出さない
        /// </summary>
        [Fact]
        public void CheckVersion_NotNewer_ShowsNothing( )
        {
            Boolean shown = false;
            Boolean ret;
            using(Drive( f => { shown = true; f.Close( ); } ))
            {
                // The default ApplicationInfo is not newer, so true comes back without any dialog;
                // [Version] in the URL is the placeholder that CheckVersion fills in.
                ret = CommonUtil.CheckVersion( new ApplicationInfo( ), this._url + "Setup-[Version].exe" );
            }
            Assert.True( ret );
            Assert.False( shown );
        }

        /// <summary>
        /// 新しいバージョンでも「いいえ」ならダウンロードしない
        /// </summary>
        [Fact]
        public void CheckVersion_No_DownloadsNothing( )
        {
            String message = null;
            Boolean ret;
            using(Drive( f =>
            {
                message = f.Controls.Find( "labelMessage", true )[ 0 ].Text;
                Click( f, "buttonNo" );
            } ))
            {
                ret = CommonUtil.CheckVersion( new ApplicationInfo { Version = "9.0.0.0" }, this._url + "Setup-[Version].exe" );
            }
            Assert.True( ret );
            Assert.Contains( "9.0.0.0", message );
            Assert.Equal( 0, this._requests );
        }

        /// <summary>
        /// 「はい」で保存先を指定すると、バージョンのセットアップをダウンロードして知らせる
        /// </summary>
        [Fact]
        public void CheckVersion_Yes_DownloadsSetup( )
        {
            String saveName = Path.Combine( Path.GetTempPath( ), Guid.NewGuid( ).ToString( "N" ) + ".exe" );
            String info = null;
            Boolean ret;
            using(Drive( f =>
            {
                // Three forms appear in turn: the confirm dialog, the form titled for choosing the
                // save path, and a final notice whose title is recorded.
                if(f is FormCheckVersion)
                {
                    Click( f, "buttonYes" );
                }
                else if(f.Text == "最新版-保存先の指定")
                {
                    foreach(Control c in f.Controls)
                    {
                        if(c is ComboBox && c.Text == "Setup.exe")
                        {
                            // The default Setup.exe name is replaced with a unique temp path, so
                            // the downloaded bytes can be compared and the file deleted.
                            c.Text = saveName;
                        }
                    }
                    ( (Button)f.AcceptButton ).PerformClick( );
                }
                else
                {
                    info = f.Text;
                    f.Close( );
                }
            } ))
            {
                ret = CommonUtil.CheckVersion( new ApplicationInfo { Version = "9.0.0.0" }, this._url + "Setup-[Version].exe" );
            }
            Assert.True( ret );
            // The file must hold exactly the bytes served for /Setup-9.0.0.0.exe.
            Assert.Equal( SetupBytes, File.ReadAllBytes( saveName ) );
            Assert.Equal( "最新版ダウンロード", info );
            File.Delete( saveName );
        }

        /// <summary>
        /// サーバにないファイルはWebExceptionになる
        /// </summary>
        [Fact]
        public void HttpUtil_Save_MissingFileThrows( )
        {
            String saveName = Path.Combine( Path.GetTempPath( ), Guid.NewGuid( ).ToString( "N" ) + ".exe" );
            // This path is not served, so the server answers 404 and DownloadFile raises
            // WebException.
            Assert.Throws<WebException>( ( ) => new HttpUtil( ).Save( this._url + "Setup-0.0.0.1.exe", saveName, null, null ) );
        }
    }
}
