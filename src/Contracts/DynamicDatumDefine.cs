namespace Garretor.Comms.Contracts
{
    /// <summary>
    /// 动态数据结构块定义
    /// </summary>
    public class DynamicDatumDefine
    {
        /// <summary>
        /// 动态数据结构单元名称
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// 动态数据结构单元类型
        /// </summary>
        public string Type { get; set; } = "ushort";

        /// <summary>
        /// 动态数据结构单元长度
        /// </summary>
        public int Count { get; set; } = 1;

        /// <summary>
        /// 实例化
        /// </summary>
        public DynamicDatumDefine() { }
        /// <summary>
        /// 实例化
        /// </summary>
        public DynamicDatumDefine(string name) { this.Name= name; }
        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="blockDefine">结构定义</param>
        public DynamicDatumDefine(DynamicDatumDefine blockDefine)
        {
            // Copies all three fields, so later edits to the copy do not affect the source define.
            this.Name = blockDefine.Name;
            this.Type = blockDefine.Type;
            this.Count = blockDefine.Count;
        }
    }
}
