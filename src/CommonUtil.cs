using System;
using System.Collections.Generic;
using System.Management;
using System.Reflection;
using System.Windows.Forms;
using System.Text;

namespace Renraro.Common
{
    /// <summary>
    /// 共通ユーティリティクラス
    /// </summary>
    public static class CommonUtil
    {
        /// <summary>
        /// 著作権を取得する
        /// </summary>
        /// <returns></returns>
        public static String GetCopyright( )
        {
            Assembly asm = Assembly.GetEntryAssembly( );
            String copyright = "-";
            System.Attribute attr =
                Attribute.GetCustomAttribute( asm, typeof( System.Reflection.AssemblyCopyrightAttribute ) );
            if(attr != null)
            {
                copyright = ( ( System.Reflection.AssemblyCopyrightAttribute )attr ).Copyright;
            }
            return copyright;
        }

        /// <summary>
        /// 現在のバージョンを返す
        /// </summary>
        /// <returns></returns>
        public static System.Version GetVersion( )
        {
            // System.Version needs a dotted numeric string, so a ProductVersion in any other form
            // makes the constructor throw.
            return CommonUtil.GetVersion( Application.ProductVersion );
        }

        /// <summary>
        /// バージョン文字列からバージョンオブジェクトを作成する
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static System.Version GetVersion( String version )
        {
            return new System.Version( version );
        }

        /// <summary>
        /// 更新用のバージョンをチェックする
        /// </summary>
        /// <returns></returns>
        public static bool CheckVersion( ApplicationInfo app, String urlSetup )
        {
            DialogResult ret;
            System.Version ver = CommonUtil.GetVersion( );
            StringBuilder msg = new StringBuilder( );

            //バージョンチェック
            if(!CommonUtil.CheckVersion( app ))
            {
                // The method returns false only when the setup was downloaded and started. It
                // returns true when no newer version exists, when either dialog was cancelled, or
                // when the file was only saved.
                return true;
            }

            msg.Append( "新しいバージョン(" );
            msg.Append( app.Version );
            msg.Append( ")がリリースされています。\n(現在のバージョンは" );
            msg.Append( ver.ToString( ) );
            msg.Append( ")\n\nダウンロードしますか？" );


            FormCheckVersion form = new FormCheckVersion( );
            form.Init( msg.ToString( ) );
            ret = form.ShowDialog( );
            if(ret == DialogResult.Cancel)
            {
                form.Dispose( );
                return true;
            }

            // The user's choice to run setup is read before Dispose ends the form's use.
            bool isSetup = form.Setup;
            form.Dispose( );

            SaveFileDialog fd = new SaveFileDialog( );
            fd.FileName = "Setup.exe";
            fd.DefaultExt = "exe";
            fd.Filter = "exeファイル|*.exe";
            fd.Title = "最新版-保存先の指定";
            ret = fd.ShowDialog( );
            if(ret == DialogResult.Cancel)
            {
                fd.Dispose( );
                return true;
            }
            String saveName = fd.FileName;
            fd.Dispose( );

            //ダウンロード
            HttpUtil http = new HttpUtil( );
            // The "[Version]" marker in the URL is replaced by the new version string to form the
            // download address.
            http.Save( urlSetup.Replace( "[Version]", app.Version ), saveName, null, null );

            if(isSetup)
            {
                System.Diagnostics.Process.Start( saveName );
                return false;
            }

            MessageUtil.Infomation( null, "最新版をダウンロードしました。", "最新版ダウンロード" );
            return true;
        }

        private static bool CheckVersion( ApplicationInfo app )
        {
            //現在のバージョン
            System.Version thisVer = CommonUtil.GetVersion( );

            if(thisVer < app.GetVersion( ))
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// 親エレメントから指定されたエレメントを返す
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="tagName"></param>
        /// <param name="className"></param>
        /// <returns></returns>
        public static HtmlElement GetChildElement( HtmlElement parent, string tagName, string className )
        {
            HtmlElementCollection elements = null;

            // Without a tag name only direct children are scanned; with one, GetElementsByTagName
            // searches the whole subtree.
            if(StringUtil.IsKara( tagName ))
            {
                elements = parent.Children;
            }
            else
            {
                elements = parent.GetElementsByTagName( tagName );
            }

            if(elements == null || elements.Count == 0)
            {
                return null;
            }

            foreach(HtmlElement elem in elements)
            {
                // When scanning children, entries whose tag name is empty are skipped.
                if(StringUtil.IsKara( tagName ) && StringUtil.IsKara( elem.TagName ))
                {
                    continue;
                }

                // The "className" attribute holds the element's class. The first exact match wins,
                // so an element with several classes matches only on the full string.
                if(elem.GetAttribute( "className" ) == className)
                {
                    return elem;
                }
            }

            return null;
        }





        /// <summary>
        /// サーバ上のオブジェクトを作成する
        /// </summary>
        /// <param name="progId">ProgID</param>
        /// <param name="serverName">サーバ名</param>
        /// <returns>オブジェクト</returns>
        public static Object CreateObject( string progId, string serverName )
        {
            Type objType;
            // A null or empty server name selects the local machine.
            if(serverName == null || serverName.Length == 0)
                objType = Type.GetTypeFromProgID( progId ); //ローカル
            else
                objType = Type.GetTypeFromProgID( progId, serverName, true ); //リモート
            // Locally, an unknown ProgID gives a null type and CreateInstance then throws; the
            // remote lookup is told to throw by itself.
            return System.Activator.CreateInstance( objType );
        }

        /// <summary>
        /// サーバ上のオブジェクトを作成する
        /// </summary>
        /// <param name="progId">ProgID</param>
        /// <returns>オブジェクト</returns>
        public static Object CreateObject( string progId )
        {
            return CreateObject( progId, null );
        }

        /// <summary>
        /// WindowsXPか
        /// </summary>
        /// <returns></returns>
        public static bool IsWindowsXP( )
        {
            // Only the major version number, 5, is compared; the minor version is not looked at.
            return Environment.OSVersion.Version.Major == 5;
        }

        /// <summary>
        /// 親プロセスのプロセス名を返す
        /// </summary>
        /// <returns></returns>
        public static string GetParentProcessName( )
        {
            // A result of 0 means WMI found no entry for this process, so no name is looked up.
            int pid = ( int )CommonUtil.GetParentProcessId( );
            if(pid == 0)
            {
                return "";
            }

            String ret = null;
            try
            {
                ret = System.Diagnostics.Process.GetProcessById( pid ).ProcessName;
            }
            catch(ArgumentException)
            {
                // GetProcessById throws ArgumentException when no process with that id is running,
                // for example when the parent has already exited; that case also yields an empty
                // name.
                ret = "";
            }
            return ret;
        }

        /// <summary>
        /// hrefを取得する　エラーなら空を返す
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static string GetHref( HtmlElement elem )
        {
            string href = "";
            try
            {
                href = elem.GetAttribute( "href" );
            }
            catch(Exception)
            {
                // Any failure while reading the attribute gives an empty string, so callers need
                // only test for empty.
                href = "";
            }
            return href;
        }

        /// <summary>
        /// エラー表示
        /// </summary>
        /// <param name="title"></param>
        /// <param name="msg1"></param>
        /// <param name="msg2"></param>
        public static void ShowErrror( String title, String msg1, String msg2 )
        {
            // The form is shown modally and disposed as soon as it closes.
            FormError f = new FormError( );
            f.Init( title, msg1, msg2 );
            f.ShowDialog( );
            f.Dispose( );
        }

        /// <summary>
        /// 親プロセスのIDを返す
        /// </summary>
        /// <returns></returns>
        private static uint GetParentProcessId( )
        {
            int pid = System.Diagnostics.Process.GetCurrentProcess( ).Id;

            // Win32_Process in root\CIMV2 stores ParentProcessId as an unsigned 32-bit value,
            // which is why the result is cast to uint.
            String query =
                String.Format( "SELECT ParentProcessId " +
                "FROM Win32_Process " +
                "WHERE ProcessId = {0}", pid );

            using(ManagementObjectSearcher searcher =
                new ManagementObjectSearcher( "root\\CIMV2", query ))
            {
                using(ManagementObjectCollection.ManagementObjectEnumerator results =
                    searcher.Get( ).GetEnumerator( ))
                {
                    //最初のインスタンスを取得
                    if(!results.MoveNext( ))
                    {
                        // No matching instance yields 0, which GetParentProcessName treats as
                        // having no parent.
                        return 0;
                    }

                    ManagementBaseObject mbo = results.Current;
                    return (uint)mbo[ "ParentProcessId" ];
                }
            }
        }

        public static void RaiseArgumentOutOfRangeException( )
        {
            List<int> list = new List<int>( );
            list.AddRange( new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 20 } );
            List<int> list2 = new List<int>( );
            for(int i = 0; i < list.Count; i++)
            {
                // list2 starts empty, so the indexer throws ArgumentOutOfRangeException on the
                // first pass, with i = 0, before any square is stored.
                list2[ i ] = ( int )(Math.Pow( list[ i ], 2 ));
            }
        }
    }
}
