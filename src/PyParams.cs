/// <summary>
/// Payment order data that Lua fills and the platform bridge hands to the SDK.
/// </summary>
public class PyParams
{
    /// <summary>
    /// Every field is a string auto-property with no default. Amounts, levels, times and the
    /// balance therefore travel as text, and any field left unset stays null. The class holds no
    /// logic, so validating or formatting a value falls to whoever fills or reads it.
    /// </summary>
    public string app_User_Id { get; set; }
    public string game_Role_Id { get; set; }
    public string app_user_Name { get; set; }
    public string notify_Uri { get; set; }
    public string amount { get; set; }
    public string app_Ext1 { get; set; }
    public string app_Ext2 { get; set; }
    public string app_name { get; set; }
    public string app_order_Id { get; set; }
    public string product_Id { get; set; }
    public string sid { get; set; }
    public string serverName { get; set; }
    public string product_name { get; set; }
    public string product_desc { get; set; }
    public string vipLevel { get; set; }
    public string roleLevel { get; set; }
    public string UnionName { get; set; }
    public string CreateTime { get; set; }
    public string balance { get; set; }
    public string sign { get; set; }
    public string extToken { get; set; }
}
