using System;
using System.Collections.Generic;

namespace FENVAVEL.Edid
{
    /// <summary>
    /// edid解析方法的返回结果。
    /// </summary>
    [Serializable]
    public class EdidResult
    {
        /// <summary>
        /// 解析成功或者失败
        /// </summary>
        public bool Success;

        /// <summary>
        /// 对解析过程中不符合规范的一些场景的描述或警告 
        /// </summary>
        public List<string> Warnings;

        /// <summary>
        /// 构造函数
        /// </summary>
        public EdidResult()
        {
            //默认初始化为成功。
            Success = true;
            // Starts empty, so the + operator can always append to it.
            Warnings = new List<string>();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="success"></param>
        /// <param name="warning"></param>
        public EdidResult(bool success, string warning)
        {
            Success = success;
            Warnings = new List<string>();
            // The given warning is stored even when it is null or empty, so the list always ends
            // up with one entry.
            Warnings.Add(warning);
        }

        /// <summary>
        /// 重载+运算符
        /// </summary>
        /// <param name="result1"></param>
        /// <param name="result2"></param>
        /// <returns></returns>
        public static EdidResult operator +(EdidResult result1, EdidResult result2)
        {
            // Success is true only when both operands succeeded, and the warnings are concatenated
            // with result1 first. Null operands throw.
            EdidResult result = new EdidResult
            {
                Success = result1.Success & result2.Success
            };
            result.Warnings.AddRange(result1.Warnings);
            result.Warnings.AddRange(result2.Warnings);
            return result;
        }
    }
}
