using System;

namespace ZentaTia.PELLERIX.PMIS.Auth
{
    /// <summary>
    /// 账户与组模型
    /// </summary>
    public class GroupAccount
    {
        /// <summary>
        /// 关联标识
        /// </summary>
        public Guid GroupAccountId { get; set; }

        /// <summary>
        /// 用户标识
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 组标识
        /// </summary>
        public Guid GroupId { get; set; }

        /// <summary>
        /// 加入时间
        /// </summary>
        public DateTime AddTime { get; set; }

        /// <summary>
        /// 组
        /// </summary>
        public virtual Group Group { get; set; }
    }
}
