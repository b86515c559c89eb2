using System;


namespace Renraro.Common
{
    /// <summary>
    /// CSV/TSV出力用値
    /// </summary>
    public class CSValue
    {
        /// <summary>
        /// 値
        /// </summary>
        public String Value;

        /// <summary>
        /// Quart付加するか
        /// </summary>
        public Boolean Quot;
    }
}
