/// <summary>
/// One role of a signed-in account, as the account service lists it (OperationAccount.roles,
/// DataCenterHotfix.Account): cdkey is the role's uid, pass the key it logs in with.
/// </summary>
public class SignInRole
{
    public string cdkey;
    public string pass;
}
