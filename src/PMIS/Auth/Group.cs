using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System;
using System.Collections.Generic;

namespace ZentaTia.PELLERIX.PMIS.Auth
{
    /// <summary>
    /// 用户组模型
    /// </summary>
    public class Group
    {
        /// <summary>
        /// 用户组标识
        /// </summary>
        public Guid GroupId { get; set; }

        /// <summary>
        /// 分组编号
        /// </summary>
        public string? GroupNo { get; set; }

        /// <summary>
        /// 分组名称
        /// </summary>
        public string? GroupName { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 用户组账号关联
        /// </summary>
        public virtual ICollection<GroupAccount> GroupAccount { get; set; }= new List<GroupAccount>();
    }
}
