/// <summary>
/// Role data that Lua fills and the platform bridge reports to the SDK.
/// </summary>
public class ExtraGameData
{
    /// <summary>
    /// Every field is a string with a public getter and setter and no default, so any value the
    /// filler leaves unset stays null when the object is reported.
    /// </summary>
    public string dataType { get; set; }
    public string userID { get; set; }
    public string roleID { get; set; }
    public string roleName { get; set; }
    public string roleLevel { get; set; }
    public string serverID { get; set; }
    public string serverName { get; set; }
    public string monyNum { get; set; }
    public string vipLevel { get; set; }
    public string vipExp { get; set; }
    /// <summary>
    /// Times such as createRoleTime and updateLevelTime are strings too, so their unit and format
    /// are whatever the filler writes.
    /// </summary>
    public string createRoleTime { get; set; }
    public string updateLevelTime { get; set; }
    public string gangLevel { get; set; }
    public string gangID { get; set; }
    public string gangName { get; set; }
    public string gangLeaderName { get; set; }
    public string rolePower { get; set; }
    public string professionID { get; set; }
    public string profession { get; set; }
    public string professionRoleName { get; set; }
    public string gender { get; set; }
    public string friendList { get; set; }
    public string loginTime { get; set; }
}
