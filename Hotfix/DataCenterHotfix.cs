/*
 * Gathers login and service data into the DataCenterHotfix singleton. The wrapper shapes
 * CommonData, LoginCommonData and HotfixConfig have property setters that forward each assigned
 * value into the matching singleton field. Filling those shapes therefore fills DataCenterHotfix.
 * The remaining classes are plain data holders for server groups and servers, account and phone
 * results, customer-service entries, hotfix channel rows and ID-card results. serverList,
 * verifyServer and GameGuardState are static, so they belong to the type rather than to Instance.
 */
using System.Collections.Generic;

public class DataCenterHotfix : Singleton<DataCenterHotfix>
{
    public Common commonData;
    /// <summary>
    /// Starts as an empty list and is replaced whole when HotfixConfig.list is assigned.
    /// </summary>
    public List<HotfixConfigItem> hotFixList = new List<HotfixConfigItem>();
    public CustomerService customerService;
    public ServiceMain serviceMain;
    public DownloadPackage downloadPackage;
    public string shieldAppKey;
    public List<GameServerGroupInfo> ListLoginServer;
    /// <summary>
    /// Starts empty and is replaced whole when LoginCommonData.Account is assigned.
    /// </summary>
    public List<SignInRole> Account = new List<SignInRole>();

    /// <summary>
    /// Static, so it is shared through the type and is not reached through
    /// DataCenterHotfix.Instance.
    /// </summary>
    public  static GameServerList serverList;
    public static VerifyServer verifyServer;

    public  static  int GameGuardState;
    /// <summary>
    /// Starts false; nothing in this class sets it.
    /// </summary>
    public bool Success=false;
}
/// <summary>
/// 公共数据
/// </summary>
public class Common
{
    public CommonData data;
}

public class CommonData
{
    public HotfixConfig hotfixConfig;
    private ServiceMain ServiceMain;
    private CustomerService CustomerService;
    private DownloadPackage DownLoadPackage;
    private string ShieldAppKey;

    /// <summary>
    /// The setter writes only to DataCenterHotfix.Instance.serviceMain, and the getter returns the
    /// private ServiceMain field. The other three properties of this class follow the same pattern
    /// with their own singleton fields.
    /// </summary>
    public ServiceMain serviceMain
    {
        get => ServiceMain;
        set
        {
            DataCenterHotfix.Instance.serviceMain = value;
        }
    }

    public CustomerService customerService
    {
        get => CustomerService;
        set
        {
            DataCenterHotfix.Instance.customerService = value;
        }
    }
    public DownloadPackage downloadPackage
    {
        get => DownLoadPackage;
        set
        {
            DataCenterHotfix.Instance.downloadPackage = value;
        }
    }


    public string shieldAppKey
    {
        get => ShieldAppKey;
        set
        {
            DataCenterHotfix.Instance.shieldAppKey = value;
        }
    }
}

public class LoginCommonData
{
    private List<SignInRole> account;
    private List<GameServerGroupInfo> listLoginServer;

    /// <summary>
    /// As in CommonData, each setter here forwards the assigned list to the singleton's Account or
    /// ListLoginServer, and each getter returns the private field.
    /// </summary>
    public List<SignInRole> Account
    {
        get => account;
        set
        {
            DataCenterHotfix.Instance.Account = value;
        }
    }

    public List<GameServerGroupInfo> ListLoginServer
    {
        get => listLoginServer;
        set
        {
            DataCenterHotfix.Instance.ListLoginServer = value;
        }
    }
}


/// <summary>
/// 获取手机号
/// </summary>
public class GETPHONE
{
    public int state;
    public string phone;
}


public class OperationAccount
{
    public int state;//10014是账号密码输入为空 10013 邀请码错误 10016未领取验证码 10017验证码错误
    public string msg;
    public string name;
    public string pass;
    public SignInRole[] roles;
}



public class GameServerList
{
    public List<GameServerGroupInfo> ListServer;
}
public class GameGate
{
    public int port { get; set; }
    public int connect_count { get; set; }
}

/// <summary>
/// Groups servers under one GroupId and name and carries a single GatePort for the whole group.
/// </summary>
public class GameServerGroupInfo
{
    public int GroupId;
    public string GroupName;
    public int GatePort;
    public List<GameServerInfo> Servers;
    public int index;
}

public class GameServerInfo
{
    public string yunCengGroup;
    public string host;
    public int port;
    public string name;
    public int hot;
    public int online;
    public int index;
    public int serverid;
    public int mobiFlag;

}

/// <summary>
/// 热更配置
/// </summary>
public class HotfixConfig
{
    private List<HotfixConfigItem> List;
  
    /// <summary>
    /// Assigning this property replaces DataCenterHotfix.Instance.hotFixList with the given list.
    /// </summary>
    public List<HotfixConfigItem> list
    {
        get => List;
        set
        {
            DataCenterHotfix.Instance.hotFixList = value;
        }
    }
}

/// <summary>
/// One row per channel, giving its version and platform and whether hotfix is allowed for it.
/// </summary>
public class HotfixConfigItem
{
    public string ChannelID; 
    public string ChannelVersion;
    public string ChannelPlatform;
    public bool CanHotfix;
}
public class ServiceMain
{
    public string url;
    public string key;
    public string uin;
}

public class CustomerService
{
    public bool showBtn;
    /// <summary>
    /// Entries shown in the customer-service panel; showBtn is a separate flag alongside them.
    /// </summary>
    public List<CustomerServiceItem> list;
}

public class CustomerServiceItem
{
    public int GroupId;
    public string GroupName;
    public string GroupIcon;
    public int GroupType;
    public string GroupUrl;
    public string GroupShow;
    public string GroupTipIcon;
    public string GroupTipType;
    public int GroupCustomer;
    public string GroupKey;
    public string GroupUin;
    public string IosKey;
}
/// <summary>
/// Carries a status code and message together with the ID-card entries returned for each account.
/// </summary>
public class IdCardData
{
    public int status;
    public string message;
    public List<IdCardItem> Account;
}
public class IdCardItem
{
    public string Name;
    public string IdcardNumber;
    public string IdcardName;
}
