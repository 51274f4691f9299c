/*
 * Wraps the statistics client's static ProductClient calls so the rest of the application records
 * usage through one class. StartCBSProductClient must run first: it initialises the client with
 * the product ID and a version normalised by CommonTools.GetVersion with 4, then starts it.
 * EndCBSProductClient tears the client down in the opposite order. Between those calls, the
 * collection methods forward IDs and values to the client, and two of them drop calls whose IDs
 * fail a length check.
 */
using System;

using PdfEditor.Utils;

namespace PdfEditor.Forms.CBS
{
    /// <summary>
    /// UED 统计信息采集类
    /// </summary>
    class UEDataCollect
    {
        /// <summary>
        /// 初始化并启动统计信息采集
        /// </summary>
        /// <param name="productID">整型产品ID，定长的12位，前四位表示产品大类，后八位表示产品小类</param>
        /// <param name="productVersion">字符串型产品版本，形如*.*.*.*，最多4段，每个*都必须不空不大于255</param>
        public static void StartCBSProductClient(int productID, string productVersion)
        {
            Syromex.CBS.ProductClient.Init(productID, CommonTools.GetVersion(productVersion, 4));
            
            Syromex.CBS.ProductClient.Start();
        }

        /// <summary>
        /// 记录关闭时间且停止统计信息采集
        /// </summary>
        public static void EndCBSProductClient()
        {
            // The stop time is recorded while the client is still running, before Stop and UnInit
            // release it.
            Syromex.CBS.ProductClient.RecordStopTime();
            Syromex.CBS.ProductClient.Stop();
            Syromex.CBS.ProductClient.UnInit();
        }

        /// <summary>
        /// 游客模式设置是否允许统计(true 允许，false 不允许)
        /// </summary>
        /// <param name="enable">true 允许，false 不允许</param>
        public static void SetEnableDataCollect(bool enable)
        {
            Syromex.CBS.ProductClient.EnableDataCollect = enable;
        }

  
        /// <summary>
        /// 增量统计操作
        /// </summary>
        /// <param name="TargetId">字符串型操作目标ID，定长的12位+16位GUID组成，<br />
        /// 前12位由4位操作类型（生成、删除、点击、修改等）和8位操作ID（该操作类型下的小类）组成，
        /// 最后16位GUID用来唯一标识这一次增量统计操作</param>
        public static void CommIncreaseDataCollect(string TargetId)
        {
            // Only the trimmed length is checked, and the untrimmed string is what gets forwarded.
            // A bare 12-character ID is dropped without notice, while 12 characters plus any one
            // more pass. A null TargetId throws at Trim before anything is recorded.
            if (TargetId.Trim().Length >= 13)
                Syromex.CBS.ProductClient.CommIncreaseDataCollect(TargetId);
        }

        /// <summary>
        /// 自增类型统计操作
        /// </summary>
        /// <param name="CategoryId">字符串型操作目标ID，定长的12位</param>
        /// <param name="Value">统计值，定长的40位字符串，一般情况下是在CategoryId前在加上操作者名称</param>
        public static void AutoCreatedIncreaseDataCollect(string CategoryId, string Value)
        {
            // The ID must be exactly 12 characters after trimming: " 123456789012 " passes, while
            // an 11- or 13-character ID is ignored. On success, the same Value is also recorded
            // under a fixed custom string category.
            if (CategoryId.Trim().Length == 12)
            {
                Syromex.CBS.ProductClient.AutoCreatedIncreaseDataCollect(CategoryId, Value);

                Syromex.CBS.ProductClient.CustomStringDataCollect("101042030802", Value);
            }
        }

        /// <summary>
        /// 自定义字符串统计操作
        /// </summary>
        /// <param name="Category">字符串型统计类型，定长的12位</param>
        /// <param name="Value">统计值，定长的40位字符串</param>
        public static void CustomStringDataCollect(string Category, string Value)
        {
            Syromex.CBS.ProductClient.CustomStringDataCollect(Category, Value);
        }

        /// <summary>
        /// 注册统计
        /// </summary>
        /// <param name="email">邮箱地址，长度最长39位(ASC码)</param>
        /// <param name="regCode">注册码，长度32位</param>
        public static void LocalRegister(string email,string regCode)
        {
            Syromex.CBS.ProductClient.LocalRegister(email,regCode);
        }
    }
}
