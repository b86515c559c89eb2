/*
 * Downloads a URL to a local file through WebClient, sending credentials only when a user name is
 * given.
 */
using System;
using System.Net;

namespace Renraro.Common
{
    /// <summary>
    /// HTTPユーティリティクラス
    /// </summary>
    public class HttpUtil
    {
        /// <summary>
        /// URLの内容をファイルに保存する
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="fileName">保存先ファイル名</param>
        /// <param name="user">ユーザー(認証しない場合はnull)</param>
        /// <param name="password">パスワード</param>
        public void Save( String url, String fileName, String user, String password )
        {
            using(WebClient client = new WebClient( ))
            {
                // A null user means anonymous access, and the password is then ignored.
                if(user != null)
                {
                    client.Credentials = new NetworkCredential( user, password );
                }
                // Server errors surface as exceptions from DownloadFile, such as WebException on a
                // 404.
                client.DownloadFile( url, fileName );
            }
        }
    }
}
