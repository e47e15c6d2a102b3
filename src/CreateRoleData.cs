/*
 * Holds role-creation state for one account. The roleName setter strips trailing pipes, and
 * ResetData returns every field to its initial default.
 */
using System;
using UnityEngine;

public class CreateRoleData
{
    public int roleheadid = -2;
    public long roleid;
    public string account = string.Empty;
    public string roleModel = SkeletonType.MaleMaster;
    public short roleSex = -1;
    public short roleProf = -1;
    public int roleLevel;//角色等级
    private string roleNameInput = string.Empty;
    public string roleName
    {
        get
        {
            return this.roleNameInput;
        }
        set
        {
            // Removes every trailing '|', not just one, so "name||" is stored as "name" while
            // inner pipes stay.
            this.roleNameInput = value.TrimEnd(new char[]
			{
				'|'
			});
        }
    }
    public string lastLogin = string.Empty;
    public string gwsip = string.Empty;
    public string gwsport = string.Empty;
    public string lastrandomname = string.Empty;//本次随机角色名覆盖的上次随机角色名（如果有）
    public CreateRoleData()
    {
    }
    /// <summary>
    /// Each assignment matches the field's initializer, including the -1 sex and profession and the
    /// -2 head id, so a reset object equals a freshly constructed one.
    /// </summary>
    public void ResetData()
    {
        this.roleid = 0L;
        this.account = string.Empty;
        this.roleSex = -1;
        this.roleProf = -1;
        this.roleheadid = -2;
        this.roleModel = SkeletonType.MaleMaster;
        this.roleLevel = 0;
        this.roleNameInput = string.Empty;
        this.lastLogin = string.Empty;
        this.gwsip = string.Empty;
        this.gwsport = string.Empty;
        this.lastrandomname = string.Empty;
    }
}
