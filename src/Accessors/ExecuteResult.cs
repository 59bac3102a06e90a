/*
 * Result types for accessor operations. The base class carries only a code, and the generic class
 * adds a read-only value that is set through its constructor.
 */
namespace Garretor.Comms.Accessors
{
    public class ExecuteResult
    {
        public ExecuteResult(ExecuteCode code)
        {
            Code = code;
        }

        public ExecuteCode Code { get; set; }
    }

    /// <summary>
    /// 带值的操作结果
    /// </summary>
    public class ExecuteResult<TResult> : ExecuteResult
    {
        /// <summary>
        /// Only the code is taken from inner, so Result keeps the default value of TResult.
        /// </summary>
        public ExecuteResult(ExecuteResult inner) : base(inner.Code)
        {
        }

        public ExecuteResult(ExecuteCode code, TResult result = default) : base(code)
        {
            Result = result;
        }

        public TResult Result { get; }
    }
}
