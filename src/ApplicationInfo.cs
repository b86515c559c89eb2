/*
 * Holds the version of the update package, serialized under the member name "Version", and turns
 * it into a System.Version so it can be compared as numbers with the running program's version.
 */
using System;
using System.Runtime.Serialization;

namespace Renraro.Common
{
    /// <summary>
    /// 更新用データ情報
    /// 更新プログラムの最新パッケージが現在のものより新しいかを判断するために使用する
    /// </summary>
    [DataContract]
    public class ApplicationInfo
    {
        /// <summary>
        /// 更新用パッケージのVersionを返す
        /// </summary>
        /// <returns></returns>
        public Version GetVersion( )
        {
            return new Version( Version );
        }

        #region データメンバ
        /// <summary>
        /// 更新用パッケージバージョン
        /// </summary>
        [DataMember( Name = "Version" )]
        public String Version = "0.0.0.1";
        #endregion
    }
}
