/*
 * Reads and writes a jalraLia tree of folders, connections, credentials and external applications
 * through named stored procedures on an IDbProvider, and mirrors the items in the CacheProvider
 * held in cp. OpenConnection and CloseConnection share one provider in m_DbProvider by counting
 * depth in m_ConnCount. Most other members use m_DbProvider as they find it, so callers must open
 * first. Writes update cp and, unless GetXmlConfiguration.OfflineMode makes them stop early, the
 * database. Reads try cp, then a procedure, and map the DataRow into a params object. With
 * cp.Caching on, the first list read of each kind loads every row of that kind into cp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using prileno.CommonLib.Provider.Database;
using prileno.CommonLib.Helper;
using prileno.jalraLiaCommonLib.Params;
using prileno.jalraLiaCommonLib.Interfaces;
using prileno.jalraLiaCommonLib.Helper;
using prileno.vCCCommonLib.Configuration;
using prileno.vSIT2;
using prileno.vCCCommonLib.ExceptionHandler;
using prileno.vCCAPI.User;
using prileno.vCCCommonLib.User;
using prileno.vCCCommonLib.Database;
using prileno.vCCCommonLib.Factory.Preferences;
using prileno.vCCCommonLib;
using prileno.vCCAPI;
using prileno.jalraLiaCommonLib.Properties;


namespace prileno.jalraLiaCommonLib.Providers
{
  using Helper = prileno.CommonLib.Helper.Helper;

  public class SQLStoreProvider: IStoreProvider
  {
    #region Private Fields

    /// <summary>
    /// Shared provider. OpenConnection creates it when m_ConnCount goes from 0 to 1, and the
    /// CloseConnection that brings the count back to 0 sets it to null. Any member that uses it
    /// without getting its own provider needs an OpenConnection around it, or this field is null.
    /// </summary>
    private IDbProvider         m_DbProvider;
    private string              m_UserFullName;
    private string              m_UserFullNameNT4;
    /// <summary>
    /// Depth of nested OpenConnection calls. Only the step from 0 to 1 creates a provider, and only
    /// a CloseConnection at 1 or below closes and releases it.
    /// </summary>
    private int                 m_ConnCount;
    /// <summary>
    /// Created once in the constructor and exposed by the CacheProvider property. Write methods
    /// push items into it, and the Get methods consult it before the database.
    /// </summary>
    private CacheProvider       cp;
    /// <summary>
    /// When true, GetSubCredentials queries the database even if cp.Caching is off, and returns
    /// credentials of every parent instead of only the requested parent.
    /// </summary>
    private bool                m_GetAllCredentialsForPwdChange=false;
    #endregion

    /// <summary>
    /// Write-only switch for m_GetAllCredentialsForPwdChange. It has no getter, and the value stays
    /// in effect until a caller writes false.
    /// </summary>
    public bool GetAllCredentialsForPwdChange
    {
      set  {  m_GetAllCredentialsForPwdChange=value ; }
    }


    /// <summary>
    /// Returns the same instance the provider uses, so outside changes to it change what this
    /// provider's reads return.
    /// </summary>
    public CacheProvider CacheProvider
    {
      get {return cp;}
    }



    #region Public Constructors
    /// <summary>
    /// Constructor
    /// </summary>
    public SQLStoreProvider()
    {
      //if Certificate-Auth, user fullname will be the certificate hash
      if (((vCCIdentity)vCCUser.GetUserIdentity()).vCCAuthType == vCCAuthType.Certificate)
      {
        // Certificate identities keep FullName exactly as given, with no lowercasing, and use it
        // for the NT4 form as well.
        m_UserFullName = vCCUser.GetUserIdentity().FullName;
        m_UserFullNameNT4 = m_UserFullName;
      }
      else
      {
        // Other identities are lowercased, so 'CORP\Admin' and 'corp\admin' both send 'corp\admin'
        // as @UserN.
        m_UserFullName = vCCUser.GetUserIdentity().FullName.ToLower();
        // The NT4 form is stored as returned by the identity, without lowercasing.
        m_UserFullNameNT4 = vCCUser.GetUserIdentity().FullNameNT4;
      }

      // One cache per provider instance. LoadOfflineData later overwrites its collections and
      // flags but never replaces the object itself.
      cp = new CacheProvider();
    }
    #endregion

    #region Class Properties
    /// <summary>
    /// Gets or sets the m_UserFullName
    /// </summary>
    public string UserFullName
    {
      get  { return m_UserFullName; }
      // Setting the name changes the user sent by every later procedure call. Items already held
      // in cp are not reloaded.
      set  { m_UserFullName = value; }
    }
    #endregion

    #region Public Methods
    #region Connection
    /// <summary>
    /// This Method is called every time one of the jalraLia forms requires an successfull open database connection.
    /// E.G. at a method call like "GetFolderItemList()".
    /// 
    /// If now already a connection is opened (m_ConnCount is bigger than Zero) then the 
    /// counter will be increased and "Ok" will be returned.
    /// 
    /// If no connection is open (m_ConnCount is zero), then a new connection 
    /// will be opened and the counter will be increased.
    /// </summary>
    /// <returns>true, if connection could be opened</returns>
    public SPResult OpenConnection()
    {
      // Nested open: the shared provider already exists, so only the depth grows. Example: Open,
      // Open, Close, Close moves the count to 1, 2, 1, 0, and only the last Close closes the
      // provider.
      if (m_ConnCount > 0)
      {
        m_ConnCount += 1;
        return SPResult.Ok;
      }
      else
      {
        // First open: a fresh provider comes from GetDbProvider. There is no failure branch, so Ok
        // is returned whenever GetProvider does not throw.
        m_DbProvider = GetDbProvider.GetProvider();
        m_ConnCount += 1;
        return SPResult.Ok;
      }

    }

    /// <summary>
    /// This Method is called every time one of the jalraLia forms has finished to call Stored Procedures (Store classes).
    /// E.G. at a method call like "GetFolderItemList()".
    /// 
    /// If now a connection is is opened (m_ConnCount is bigger than One) then the counter will 
    /// be decreased and "Ok" will be returned.
    /// 
    /// If a connection is open (m_ConnCount is one), then the connection will be
    /// closed and the counter will be set to zero.
    /// </summary>
    /// <returns>true, if connection could be closed</returns>
    public SPResult CloseConnection()
    {
      // Inner close: only the depth drops, and m_DbProvider stays available to the outer caller.
      if (m_ConnCount > 1)
      {
        m_ConnCount -= 1;
        return SPResult.Ok;
      }
      else
      {
        // In offline mode the provider is not closed, but it is still released and the count is
        // reset below.
        if (GetXmlConfiguration.OfflineMode == false)
        {
          m_DbProvider.CloseConnection();
        }

        // Dropping the reference and forcing the count to 0 makes the next OpenConnection build a
        // new provider.
        m_DbProvider = null;
        m_ConnCount = 0;
        return SPResult.Ok;
      }
    }
    #endregion

    #region Database Actions   
    /// <summary>
    /// Runs jalraLiaInitialize with both user-name forms and the Name of each of the three root
    /// FolderParams. It wraps the call in its own OpenConnection and CloseConnection, so it works
    /// with or without an outer connection. In offline mode it returns before touching the
    /// database.
    /// </summary>
    public void Initialize(FolderParams rootFolderParams, FolderParams rootCredFolderParams, FolderParams rootAppFolderParams)
    {
      if (GetXmlConfiguration.OfflineMode == true)
      {
        return;
      }

      // Raises the depth, so the CloseConnection below closes only when no outer caller still
      // holds the connection.
      OpenConnection();

      m_DbProvider.SetCommand("jalraLiaInitialize");
      // Both identity forms are sent. Only the Name of each FolderParams reaches the procedure; no
      // ids or other folder fields are passed.
      m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
      m_DbProvider.AddParameter("@UserNT4", DbType.String, 255, m_UserFullNameNT4);
      m_DbProvider.AddParameter("@Name", DbType.String, 255, rootFolderParams.Name);
      m_DbProvider.AddParameter("@CredName", DbType.String, 255, rootCredFolderParams.Name);
      m_DbProvider.AddParameter("@AppName", DbType.String, 255, rootAppFolderParams.Name);
     
      m_DbProvider.ExecuteNonQuery();

      CloseConnection();
    }

    /// <summary>
    /// Add new common Connection parameter for SPs to Object "m_DbProvider".
    /// </summary>
    /// <param name="connParams">Connection Parameters</param>

    private void AddNewConnectionCommonParams(ConnectionParams connParams)
    {
      // Adds every connection field except the placement fields (@ParentItemId, @Private,
      // @OwnerName, @UserN, @Default, @NewItemID). AddNewConnection and SetDefaultConnection
      // append those after calling this, with different values. Parameter names must match the
      // procedure's, and the order here is the order they are added to the command.
      m_DbProvider.AddParameter("@LastUpdate", DbType.DateTime, 8, connParams.LastUpdate);
      m_DbProvider.AddParameter("@LastUpdateBy", DbType.String, 100, connParams.LastUpdateBy);
      m_DbProvider.AddParameter("@ConnectionName", DbType.String, 255, connParams.GeneralParams.ConnectionName);
      m_DbProvider.AddParameter("@ServerName", DbType.String, 255, connParams.GeneralParams.ServerName);
      m_DbProvider.AddParameter("@MACAddress", DbType.String, 255, connParams.GeneralParams.MACAddress);
      m_DbProvider.AddParameter("@MgmtBoardUrl", DbType.String, 255, connParams.GeneralParams.MgmtBoardUrl);
      // Description goes through AddParameterLargeText with no length, unlike the fixed-length
      // string fields around it.
      m_DbProvider.AddParameterLargeText("@Description", connParams.GeneralParams.Description);
      m_DbProvider.AddParameter("@ConnectionPlace", DbType.Int32, 4, connParams.GeneralParams.ConnectionPlace);
      m_DbProvider.AddParameter("@AutoSize", DbType.Boolean, 1, connParams.GeneralParams.AutoSize);
      m_DbProvider.AddParameter("@ResolutionX", DbType.Int32, 4, connParams.GeneralParams.ResolutionX);
      m_DbProvider.AddParameter("@ResolutionY", DbType.Int32, 4, connParams.GeneralParams.ResolutionY);
      m_DbProvider.AddParameter("@DefaultProtocol", DbType.Int32, 4, connParams.GeneralParams.DefaultProtocol);
      // IconId is converted with ToString before it is sent, so it must not be null when a
      // connection is added.
      m_DbProvider.AddParameter("@IconId", DbType.String, 50, connParams.GeneralParams.IconId.ToString());
      m_DbProvider.AddParameter("@PreExtAppId", DbType.Int32, 4, connParams.GeneralParams.PreExtAppId);
      m_DbProvider.AddParameter("@PostExtAppId", DbType.Int32, 4, connParams.GeneralParams.PostExtAppId);
      m_DbProvider.AddParameter("@Monitor", DbType.Int32, 4, connParams.GeneralParams.Monitor);
      m_DbProvider.AddParameter("@TabColorStyle", DbType.Int32, 4, connParams.GeneralParams.TabColorStyle);
      m_DbProvider.AddParameter("@TabColor", DbType.String, 20, connParams.GeneralParams.TabColor);
      // Only DefaultCredId is taken from SecurityParams here. CredentialsUsage and CredentialsId
      // are stored separately through SetCredPlace once the row exists and has an id.
      m_DbProvider.AddParameter("@DefaultCredId", DbType.Int32, 4, connParams.SecurityParams.DefaultCredId);
      m_DbProvider.AddParameter("@Port", DbType.String, 10, connParams.RDPParams.Port);
      m_DbProvider.AddParameter("@Console", DbType.Boolean, 1, connParams.RDPParams.Console);
      m_DbProvider.AddParameter("@DisplayConnBar", DbType.Boolean, 4, connParams.RDPParams.DisplayConnectionBar);
      m_DbProvider.AddParameter("@ClipBoard", DbType.Boolean, 1, connParams.RDPParams.ClipBoard);
      m_DbProvider.AddParameter("@Printer", DbType.Boolean, 1, connParams.RDPParams.Printer);
      m_DbProvider.AddParameter("@Serial", DbType.Boolean, 1, connParams.RDPParams.Serial);
      m_DbProvider.AddParameter("@LocalDrives", DbType.Boolean, 1, connParams.RDPParams.LocalDrives);
      m_DbProvider.AddParameter("@PlugAndPlayDevices", DbType.Boolean, 1, connParams.RDPParams.PlugAndPlayDevices);
      m_DbProvider.AddParameter("@SmartCard", DbType.Boolean, 1, connParams.RDPParams.SmartCard);
      m_DbProvider.AddParameter("@DesktopBackground", DbType.Boolean, 1, connParams.RDPParams.DesktopBackground);
      m_DbProvider.AddParameter("@WindowDrag", DbType.Boolean, 1, connParams.RDPParams.WindowDrag);
      m_DbProvider.AddParameter("@Themes", DbType.Boolean, 1, connParams.RDPParams.Themes);
      m_DbProvider.AddParameter("@BitmapCaching", DbType.Boolean, 1, connParams.RDPParams.BitmapCaching);
      m_DbProvider.AddParameter("@ReconnectIfDropped", DbType.Boolean, 1, connParams.RDPParams.ReconnectIfDropped);
      m_DbProvider.AddParameter("@DirectX", DbType.Boolean, 1, connParams.RDPParams.DirectX);
      m_DbProvider.AddParameter("@DesktopComposition", DbType.Boolean, 1, connParams.RDPParams.EnableDesktopComposition);
      m_DbProvider.AddParameter("@SmartSizing", DbType.Boolean, 1, connParams.RDPParams.SmartSizing);
      m_DbProvider.AddParameter("@FontSmoothing", DbType.Boolean, 1, connParams.RDPParams.EnableFontSmoothing);
      m_DbProvider.AddParameter("@RemoteAudio", DbType.Int32, 4, connParams.RDPParams.RemoteAudioPlayback);
      m_DbProvider.AddParameter("@RemoteAudioRecording", DbType.Int32, 4, connParams.RDPParams.RemoteAudioRecording);
      m_DbProvider.AddParameter("@KeyboardMode", DbType.Int32, 4, connParams.RDPParams.KeyboardMode);
      m_DbProvider.AddParameter("@RDPColorDepth", DbType.Int32, 4, connParams.RDPParams.ColorDepth);
      // The TSG credential id is sent as a plain id in this row, not through SetCredPlace.
      // SQLDatabaseRestore translates this column through its id map.
      m_DbProvider.AddParameter("@TSGUsageMethod", DbType.Int32, 4, connParams.RDPAdvancedParams.TSGUsageMethod);
      m_DbProvider.AddParameter("@TSGServerName", DbType.String, 255, connParams.RDPAdvancedParams.TSGServerName);
      m_DbProvider.AddParameter("@TSGBypass", DbType.Boolean, 1, connParams.RDPAdvancedParams.TSGBypass);
      m_DbProvider.AddParameter("@TSGCredId", DbType.Int32, 4, connParams.RDPAdvancedParams.TSGCredentialsId);
      m_DbProvider.AddParameter("@TSGCredMode", DbType.Int32, 4, connParams.RDPAdvancedParams.TSGCredMode);
      m_DbProvider.AddParameter("@AuthenticationLevel", DbType.Int32, 4, connParams.RDPAdvancedParams.AuthenticationLevel);
      m_DbProvider.AddParameter("@UseStartProgram", DbType.Boolean, 1, connParams.RDPAdvancedParams.UseStartProgram);
      m_DbProvider.AddParameter("@StartProgram", DbType.String, 255, connParams.RDPAdvancedParams.StartProgram);
      m_DbProvider.AddParameter("@WorkDir", DbType.String, 255, connParams.RDPAdvancedParams.WorkDir);
      // The ICA, VNC, SSH and Telnet ports, like the RDP port above, are strings of up to 10
      // characters. @VNCProxyPort and @ExtAppPort are sent as Int32.
      m_DbProvider.AddParameter("@ICAPort", DbType.String, 10, connParams.ICAParams.Port);
      m_DbProvider.AddParameter("@ICAEncryption", DbType.Int32, 4, connParams.ICAParams.Encryption);
      m_DbProvider.AddParameter("@ICALocalDrives", DbType.Boolean, 1, connParams.ICAParams.LocalDrives);
      m_DbProvider.AddParameter("@ICAPrinter", DbType.Boolean, 1, connParams.ICAParams.Printer);
      m_DbProvider.AddParameter("@ICALPTPort", DbType.Boolean, 1, connParams.ICAParams.LPTPort);
      m_DbProvider.AddParameter("@ICACOMPort", DbType.Boolean, 1, connParams.ICAParams.COMPort);
      m_DbProvider.AddParameter("@ICASmartSizing", DbType.Boolean, 1, connParams.ICAParams.SmartSizing);
      m_DbProvider.AddParameter("@ICACompression", DbType.Boolean, 1, connParams.ICAParams.Compression);
      m_DbProvider.AddParameter("@ICABitmapCaching", DbType.Boolean, 1, connParams.ICAParams.BitmapCaching);
      m_DbProvider.AddParameter("@ICAQueue", DbType.Boolean, 1, connParams.ICAParams.Queue);
      m_DbProvider.AddParameter("@ICASessionReliability", DbType.Boolean, 1, connParams.ICAParams.SessionReliability);
      m_DbProvider.AddParameter("@ICARemoteAudio", DbType.Int32, 4, connParams.ICAParams.RemoteAudio);
      m_DbProvider.AddParameter("@ICAColorDepth", DbType.Int32, 4, connParams.ICAParams.ColorDepth);
      m_DbProvider.AddParameter("@VNCPort", DbType.String, 10, connParams.VNCParams.Port);
      m_DbProvider.AddParameter("@VNCAuthentication", DbType.Int32, 4, connParams.VNCParams.Authentication);
      m_DbProvider.AddParameter("@VNCEncoding", DbType.Int32, 4, connParams.VNCParams.Encoding);
      m_DbProvider.AddParameter("@VNCCopyRect", DbType.Boolean, 1, connParams.VNCParams.CopyRect);
      m_DbProvider.AddParameter("@VNCSharedConnection", DbType.Boolean, 1, connParams.VNCParams.SharedConnection);
      m_DbProvider.AddParameter("@VNCViewOnly", DbType.Boolean, 1, connParams.VNCParams.ViewOnly);
      m_DbProvider.AddParameter("@VNCCursor", DbType.Int32, 4, connParams.VNCParams.Cursor);
      m_DbProvider.AddParameter("@VNCCursorShape", DbType.Int32, 4, connParams.VNCParams.CursorShape);
      m_DbProvider.AddParameter("@VNCAutoSizeMode", DbType.Int32, 4, connParams.VNCParams.AutoSizeMode);
      m_DbProvider.AddParameter("@VNCCustomCompression", DbType.Boolean, 1, connParams.VNCParams.CustomCompression);
      m_DbProvider.AddParameter("@VNCCustomCompressionValue", DbType.Int32, 4, connParams.VNCParams.CustomCompressionValue);
      m_DbProvider.AddParameter("@VNCJPEGCompression", DbType.Boolean, 1, connParams.VNCParams.JPEGCompression);
      m_DbProvider.AddParameter("@VNCJPEGCompressionValue", DbType.Int32, 4, connParams.VNCParams.JPEGCompressionValue);
      m_DbProvider.AddParameter("@VNCEnable8BitColor", DbType.Boolean, 1, connParams.VNCParams.Enable8BitColor);
      m_DbProvider.AddParameter("@VNCEmulate3Button", DbType.Boolean, 1, connParams.VNCParams.Emulate3Button);
      m_DbProvider.AddParameter("@VNCSwapButtons", DbType.Boolean, 1, connParams.VNCParams.SwapButtons);
      m_DbProvider.AddParameter("@VNCClipboard", DbType.Boolean, 1, connParams.VNCParams.Clipboard);
      m_DbProvider.AddParameter("@VNCProxyType", DbType.Int32, 4, connParams.VNCParams.ProxyType);
      m_DbProvider.AddParameter("@VNCProxyIP", DbType.String, 100, connParams.VNCParams.ProxyIP);
      m_DbProvider.AddParameter("@VNCProxyPort", DbType.Int32, 4, connParams.VNCParams.ProxyPort);
      m_DbProvider.AddParameter("@VNCProxyCredId", DbType.Int32, 4, connParams.VNCParams.ProxyCredentialsId);
      m_DbProvider.AddParameter("@VNCDSMKeyStorage", DbType.Int32, 4, connParams.VNCParams.DSMKeyStorage);
      m_DbProvider.AddParameter("@VNCDSMKeyPath", DbType.String, 50, connParams.VNCParams.DSMKeyPath);
      m_DbProvider.AddParameter("@VNCDSMKeyHex", DbType.String, 50, connParams.VNCParams.DSMKeyHex);
      m_DbProvider.AddParameter("@SSHPuTTYSession", DbType.String, 255, connParams.SSHParams.PuTTYSession);
      m_DbProvider.AddParameter("@SSHPort", DbType.String, 10, connParams.SSHParams.Port);
      m_DbProvider.AddParameter("@SSHCompression", DbType.Boolean, 1, connParams.SSHParams.Compression);
      m_DbProvider.AddParameter("@TelnetPuTTYSession", DbType.String, 255, connParams.TelnetParams.PuTTYSession);
      m_DbProvider.AddParameter("@TelnetPort", DbType.String, 10, connParams.TelnetParams.Port);
      // The last two fields link the connection to an external application by id. Restore
      // translates @ExtAppId, @PreExtAppId and @PostExtAppId through its id map.
      m_DbProvider.AddParameter("@ExtAppId", DbType.Int32, 4, connParams.ExtAppParams.ExternalAppId);
      m_DbProvider.AddParameter("@ExtAppPort", DbType.Int32, 4, connParams.ExtAppParams.Port);
    }

    /// <summary>
    /// Creates new External Application.
    /// </summary>
    /// <param name="parentItemId">Id of Parent Folder</param>
    /// <param name="exAppParams">External Application Parameters</param>
    /// <returns>ID of the Newly Created External Application</returns>
    public int AddNewExternalApplication(int parentItemId, ExternalAppParams exAppParams)
    {
      // Stays 0 if the procedure returns DBNull for @NewItemId, and that 0 is then written into
      // exAppParams.Id and passed to the cache.
      int newExAppId = 0;

      // Needs an open m_DbProvider from an outer OpenConnection. This method neither opens nor
      // closes it, and it has no offline-mode branch.
      m_DbProvider.SetCommand("jalraLiaAddNewExternalApplication");

      // Unlike the other Add methods, @NewItemId is InputOutput and is seeded with the current
      // exAppParams.Id, so the procedure receives the caller's id and can return the new one in
      // the same parameter.
      m_DbProvider.AddParameter("@NewItemId", DbType.Int32, 4, exAppParams.Id, ParameterDirection.InputOutput);
      m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, parentItemId);
      m_DbProvider.AddParameter("@DisplayName", DbType.String, 255, exAppParams.DisplayName);
      m_DbProvider.AddParameter("@FileName", DbType.String, 500, exAppParams.FileName);
      m_DbProvider.AddParameter("@Arguments", DbType.String, 255, exAppParams.Arguments);
      m_DbProvider.AddParameter("@ImageId", DbType.String, 40, exAppParams.ImageId);
      m_DbProvider.AddParameter("@WaitForExit", DbType.Boolean, 1, exAppParams.WaitForExit);
      m_DbProvider.AddParameter("@TryToIntegrate", DbType.Boolean, 1, exAppParams.TryToIntegrate);
      m_DbProvider.AddParameter("@UseShellExecute", DbType.Boolean, 1, exAppParams.UseShellExecute);
      m_DbProvider.AddParameter("@MinimumWaitIntegrate", DbType.Int32, 4, exAppParams.MinimumWaitIntegrate);
      m_DbProvider.AddParameter("@MaximumWaitIntegrate", DbType.Int32, 4, exAppParams.MaximumWaitIntegrate);
      m_DbProvider.AddParameter("@MaximumWaitExit", DbType.Int32, 1, exAppParams.MaximumWaitExit);
      m_DbProvider.AddParameter("@WorkDir", DbType.String, 255, exAppParams.WorkDir);
      m_DbProvider.ExecuteNonQuery();

      // The output is read only when it is not DBNull. Convert.ToInt32 accepts whatever boxed
      // numeric type the provider returns.
      if (m_DbProvider.GetOutputParameter("@NewItemId") != DBNull.Value)
      {
        newExAppId = Convert.ToInt32(m_DbProvider.GetOutputParameter("@NewItemId"));
      }   

      // The caller's object receives the new id and parent before it is cached, so the item handed
      // to cp carries the values the database now holds.
      exAppParams.Id = newExAppId;
      exAppParams.ParentId = parentItemId;
      cp.SetExternalAppInCache(exAppParams);

      return newExAppId;
    }

    /// <summary>
    /// Creates new Credentials.
    /// </summary>
    /// <param name="parentItemId">Id of Parent Folder</param>
    /// <param name="credsParams">Credentials</param>
    /// <returns>ID of the Newly Created Credentials</returns>
    public int AddNewCredential(int parentItemId, CredentialsParams credsParams)
    {
      // Returns 0 when the procedure reports no id. The credential is cached with whatever id
      // results, 0 included.
      int newItemId = 0;

      // Needs an open m_DbProvider from the caller. There is no offline-mode branch here.
      m_DbProvider.SetCommand("jalraLiaAddNewCredential");

      m_DbProvider.AddParameter("@LastUpdate", DbType.DateTime, 8, credsParams.LastUpdate);
      m_DbProvider.AddParameter("@LastUpdateBy", DbType.String, 100, credsParams.LastUpdateBy);
      m_DbProvider.AddParameter("@Name", DbType.String, 255, credsParams.Name);
      m_DbProvider.AddParameterLargeText("@Description", credsParams.Description);
      m_DbProvider.AddParameter("@UserName", DbType.String, 255, credsParams.UserName);
      m_DbProvider.AddParameter("@Domain", DbType.String, 255, credsParams.Domain);
      m_DbProvider.AddParameter("@PasswordPrompt", DbType.Boolean, 1, credsParams.PasswordPrompt);
      m_DbProvider.AddParameter("@UseLocalComputer", DbType.Boolean, 1, credsParams.UseLocalComputer);
      
      // The password encoding depends on two flags. Prompted credentials store an empty string.
      // Private ones store the Password bytes as Base64 unchanged. Shared ones go through
      // vSecureIT2.GetClearTextPassword and then vSecureIT2.Encrypt.
      // GetCredentialsParamsFromDataRow reverses each branch, so a row must be read back with the
      // same Private flag it was written with.
      if (credsParams.PasswordPrompt == false)
      {
        if (credsParams.Private == true)
        {
          m_DbProvider.AddParameterLargeText("@Password", Convert.ToBase64String(credsParams.Password));
        }
        else
        {
          m_DbProvider.AddParameterLargeText("@Password", vSecureIT2.Encrypt(vSecureIT2.GetClearTextPassword(credsParams.Password)));
        }
      }
      else
      {
        m_DbProvider.AddParameterLargeText("@Password" , "");
      }

      m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, parentItemId);
      m_DbProvider.AddParameter("@Private", DbType.Boolean, 1, credsParams.Private);
      // @OwnerName is the current user only for private credentials and empty otherwise, so a
      // private row is tied to the user who saved it.
      m_DbProvider.AddParameter("@OwnerName", DbType.String, 255, (credsParams.Private == true) ? m_UserFullName : "");
      // Output-only parameter. The null placeholder is replaced by the id the procedure assigns.
      m_DbProvider.AddParameter("@NewItemID", DbType.Int32, 4, null, ParameterDirection.Output);
      m_DbProvider.ExecuteNonQuery();

      if (m_DbProvider.GetOutputParameter("@NewItemID") != DBNull.Value)
      {
        newItemId = Convert.ToInt32(m_DbProvider.GetOutputParameter("@NewItemID"));
      }

      credsParams.Id = newItemId;
      credsParams.ParentId = parentItemId;
      cp.SetCredentialsInCache(credsParams);

      return newItemId;
    }

    /// <summary>
    /// Creates new Folder.
    /// </summary>
    /// <param name="parentItemId">Id of Parent Folder</param>
    /// <param name="folderParams">Folder Parameters</param>
    /// <returns>ID of the Newly Created Folder</returns>
    public int AddNewFolder(int parentItemId, FolderParams folderParams)
    {
      // Returns 0 when the procedure reports no id. That value is still used for the placement and
      // cache steps below.
      int newItemId = 0;

      // Needs an open m_DbProvider from the caller and has no offline-mode branch. SetCredPlace,
      // called below, does return early in offline mode.
      m_DbProvider.SetCommand("jalraLiaAddNewFolder");

      m_DbProvider.AddParameter("@LastUpdate", DbType.DateTime, 8, folderParams.LastUpdate);
      m_DbProvider.AddParameter("@LastUpdateBy", DbType.String, 100, folderParams.LastUpdateBy);
      m_DbProvider.AddParameter("@Name", DbType.String, 255, folderParams.Name);
      m_DbProvider.AddParameterLargeText("@Description", folderParams.Description);
      m_DbProvider.AddParameter("@DefaultCredId", DbType.Int32, 4, folderParams.DefaultCredId);
      // FolderType goes in as its int value. The same column later decides which folder tree
      // GetSubFolders returns the folder in, and whether the mapper reads credential fields.
      m_DbProvider.AddParameter("@FolderType", DbType.Int32, 4, (int)folderParams.FolderType);
      m_DbProvider.AddParameter("@Sorted", DbType.Boolean, 1, folderParams.Sorted);
      m_DbProvider.AddParameter("@ImageId", DbType.String, 40, folderParams.ImageId);
      m_DbProvider.AddParameter("@TabColorStyle", DbType.Int32, 4, folderParams.TabColorStyle);
      m_DbProvider.AddParameter("@TabColor", DbType.String, 20, folderParams.TabColor);
      m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, parentItemId);
      m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
      m_DbProvider.AddParameter("@NewItemID", DbType.Int32, 4, null, ParameterDirection.Output);
      m_DbProvider.ExecuteNonQuery();
        
      if (m_DbProvider.GetOutputParameter("@NewItemID") != DBNull.Value)
      {
        newItemId = Convert.ToInt32(m_DbProvider.GetOutputParameter("@NewItemID"));
      }

      folderParams.Id = newItemId;
      folderParams.ParentId = parentItemId;

      // Credential placement needs the folder's new id, so it runs after the insert and after the
      // output id has been read.
      SetCredPlace(newItemId, folderParams.CredentialsUsage, folderParams.CredentialsId);

      // Cached only after SetCredPlace, with CredentialsUsage and CredentialsId as the caller set
      // them on folderParams.
      cp.SetFolderInCache(folderParams);

      return newItemId;
    }

    /// <summary>
    /// Creates new Connection.
    /// </summary>
    /// <param name="parentItemId">Id of Parent Folder</param>
    /// <param name="connParams">Connection Parameters</param>
    /// <returns>ID of the Newly Created Connection</returns>
    public int AddNewConnection(int parentItemId, ConnectionParams connParams)
    {
      // Returns 0 when the procedure reports no id. The connection is still placed and cached with
      // that value.
      int newItemId = 0;

      m_DbProvider.SetCommand("jalraLiaAddNewConnection");

      // The common fields come first, then the placement fields below, all on the one command set
      // just above.
      AddNewConnectionCommonParams(connParams);

      m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, parentItemId);
      m_DbProvider.AddParameter("@Private", DbType.Boolean, 1, false);
      m_DbProvider.AddParameter("@OwnerName", DbType.String, 255, (connParams.GeneralParams.Private == true) ? m_UserFullName : "");
      m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
      // @Default is false for ordinary connections. Only SetDefaultConnection sends true.
      m_DbProvider.AddParameter("@Default", DbType.Boolean, 1, false);
      m_DbProvider.AddParameter("@NewItemID", DbType.Int32, 4, null, ParameterDirection.Output);
      m_DbProvider.ExecuteNonQuery();

      if (m_DbProvider.GetOutputParameter("@NewItemID") != DBNull.Value)
      {
        newItemId = Convert.ToInt32(m_DbProvider.GetOutputParameter("@NewItemID"));
      }

      connParams.Id = newItemId;
      connParams.ParentId = parentItemId;

      // Placement uses the connection's SecurityParams and runs after the insert, so the new id is
      // known.
      SetCredPlace(newItemId, connParams.SecurityParams.CredentialsUsage, connParams.SecurityParams.CredentialsId);

      cp.SetConnectionInCache(connParams);

      return newItemId;
    }

      

    /// <summary>
    /// Gets Connection that is set as Default.
    /// </summary>
    /// <returns>Connection</returns>
    public ConnectionParams GetDefaultConnection()
    {
      // Any exception, including a missing result table, is reported through MessageHandler and
      // becomes null. Callers therefore get null both when no default exists and when the lookup
      // fails.
      try
      {
        m_DbProvider.SetCommand("jalraLiaGetDefaultConnection");
        // The procedure receives only the user name; which row counts as the default is decided
        // there.
        m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);

        DataSet ds = m_DbProvider.ExecuteDataSet();

        // No row means no default connection has been saved. Null is returned without a message.
        if (ds.Tables[0].Rows.Count == 0)
        {
          return null;
        }

        DataRow dr = ds.Tables[0].Rows[0];

        // The row goes through the shared mapper, which sets ParentId to -1 when the procedure
        // returns Id -1. Unlike GetConnection, the result is not put into cp.
        return GetConnectionParamsFromDataRow(dr);
      }
      catch (Exception ex)
      {
        MessageHandler.ShowMessage(Resources.MessageBox_DefaultConnectionNotFound_Error, MessageTypes.Error, ex, true, true);
        return null;
      }
    }

      

    /// <summary>
    /// Sets a Connection as Default.
    /// </summary>
    /// <param name="connParams">Connection Parameters</param>
    /// <returns>ID of previous Default Connection</returns>
    public int SetDefaultConnection(ConnectionParams connParams)
    {
      // The default is marked by a parent of -1 and cached before any database work, so in offline
      // mode the cached copy is the only change made.
      connParams.ParentId = -1;
      cp.SetConnectionInCache(connParams);

      if (GetXmlConfiguration.OfflineMode == true)
      {
        // Offline: returns the caller's own id, because no new row is created.
        return connParams.Id;
      }

      // Stays 0 if the insert reports no id.
      int newItemId = 0;

      try
      {
        // The saved default is replaced in two steps: jalraLiaDeleteConnection with @Id 0, then a
        // fresh insert through jalraLiaAddNewConnection with @Default true.
        m_DbProvider.SetCommand("jalraLiaDeleteConnection");
        m_DbProvider.AddParameter("@Id", DbType.Int32, 4, 0);
        m_DbProvider.ExecuteNonQuery();
        // Removes the delete's @Id from the command before the insert's parameters are built.
        m_DbProvider.ClearAllParameters();

        m_DbProvider.SetCommand("jalraLiaAddNewConnection");

        AddNewConnectionCommonParams(connParams);

        // The default connection gets parent -1, is private, is owned by the current user and has
        // @Default true, where AddNewConnection sends false for @Private and @Default.
        m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, -1);
        m_DbProvider.AddParameter("@Private", DbType.Boolean, 1, true);
        m_DbProvider.AddParameter("@OwnerName", DbType.String, 255, m_UserFullName);
        m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
        m_DbProvider.AddParameter("@Default", DbType.Boolean, 1, true);


        // Output id. When it comes back as DBNull, newItemId stays 0.
        m_DbProvider.AddParameter("@NewItemID", DbType.Int32, 4, -1, ParameterDirection.Output);
        m_DbProvider.ExecuteNonQuery();

        if (m_DbProvider.GetOutputParameter("@NewItemID") != DBNull.Value)
        {
          newItemId = Convert.ToInt32(m_DbProvider.GetOutputParameter("@NewItemID"));
        }

        // Placement is written for the newly inserted id. connParams.Id is not updated and still
        // holds the caller's value.
        SetCredPlace(newItemId, connParams.SecurityParams.CredentialsUsage, connParams.SecurityParams.CredentialsId);

        return newItemId;
      }
      catch (Exception)
      {
        // Any failure returns 0 without a message, the same value as an insert that reported no
        // id.
        return 0;
      }
    }

    /// <summary>
    /// Sets Credentials as Private Credentials.
    /// </summary>
    /// <param name="itemId">Id of Credentials</param>
    /// <param name="credsParams">Credentials</param>
    public void SetCredentials(int itemId, CredentialsParams credsParams)
    {
      // Caching happens first, so the in-memory copy changes even in offline mode, where the
      // method stops before the database.
      cp.SetCredentialsInCache(credsParams);

      if (GetXmlConfiguration.OfflineMode == true)
      {
        return;
      }

      // Needs an open m_DbProvider from the caller.
      m_DbProvider.SetCommand("jalraLiaSetCredentials");

      // The database row is chosen by the itemId argument, not by credsParams.Id.
      m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
      m_DbProvider.AddParameter("@LastUpdate", DbType.DateTime, 8, credsParams.LastUpdate);
      m_DbProvider.AddParameter("@LastUpdateBy", DbType.String, 100, credsParams.LastUpdateBy);
      m_DbProvider.AddParameter("@Name", DbType.String, 255, credsParams.Name);
      m_DbProvider.AddParameterLargeText("@Description", credsParams.Description);
      m_DbProvider.AddParameter("@UserName", DbType.String, 255, credsParams.UserName);
      m_DbProvider.AddParameter("@Domain", DbType.String, 255, credsParams.Domain);
      m_DbProvider.AddParameter("@PasswordPrompt", DbType.Boolean, 1, credsParams.PasswordPrompt);
      m_DbProvider.AddParameter("@UseLocalComputer", DbType.Boolean, 1, credsParams.UseLocalComputer);

      // Uses the same encoding as AddNewCredential: empty when prompted, Base64 of the raw bytes
      // when private, vSecureIT2 encryption of the clear text when shared.
      if (credsParams.PasswordPrompt == false)
      {
        if( credsParams.Private == true )
        {
          m_DbProvider.AddParameterLargeText("@Password", Convert.ToBase64String(credsParams.Password));
        }
        else
        {
          m_DbProvider.AddParameterLargeText("@Password" , vSecureIT2.Encrypt(vSecureIT2.GetClearTextPassword(credsParams.Password)));
          
        }
      }
      else
      {
        m_DbProvider.AddParameterLargeText("@Password", string.Empty);
      }

      m_DbProvider.AddParameter("@Private", DbType.Boolean, 1, credsParams.Private);
      // Saving a private credential records the current user as its owner each time.
      m_DbProvider.AddParameter("@OwnerName", DbType.String, 255, credsParams.Private == true ? m_UserFullName : string.Empty);
      m_DbProvider.ExecuteNonQuery();
    }

    /// <summary>
    /// Sets External Application.
    /// </summary>
    /// <param name="itemId">Id of External Application</param>
    /// <param name="exAppParams">External Application Parameters</param>
    public void SetExternalApplication(int itemId, ExternalAppParams exAppParams)
    {
      // Cached first, so the offline return below still leaves the change in cp.
      cp.SetExternalAppInCache(exAppParams);

      if (GetXmlConfiguration.OfflineMode == true)
      {
        return;
      }

      m_DbProvider.SetCommand("jalraLiaSetExternalApplication");

      // Here the row id comes from exAppParams.Id. The itemId argument is not sent, unlike in
      // SetCredentials and SetFolder.
      m_DbProvider.AddParameter("@Id", DbType.Int32, 4, exAppParams.Id);
      m_DbProvider.AddParameter("@DisplayName", DbType.String, 255, exAppParams.DisplayName);
      m_DbProvider.AddParameter("@FileName", DbType.String, 500, exAppParams.FileName);
      m_DbProvider.AddParameter("@Arguments", DbType.String, 255, exAppParams.Arguments);
      m_DbProvider.AddParameter("@ImageId", DbType.String, 40, exAppParams.ImageId);
      m_DbProvider.AddParameter("@WaitForExit", DbType.Boolean, 1, exAppParams.WaitForExit);
      m_DbProvider.AddParameter("@TryToIntegrate", DbType.Boolean, 1, exAppParams.TryToIntegrate);
      m_DbProvider.AddParameter("@UseShellExecute", DbType.Boolean, 1, exAppParams.UseShellExecute);
      m_DbProvider.AddParameter("@MinimumWaitIntegrate", DbType.Int32, 4, exAppParams.MinimumWaitIntegrate);
      m_DbProvider.AddParameter("@MaximumWaitIntegrate", DbType.Int32, 4, exAppParams.MaximumWaitIntegrate);
      m_DbProvider.AddParameter("@MaximumWaitExit", DbType.Int32, 4, exAppParams.MaximumWaitExit);
      m_DbProvider.AddParameter("@WorkDir", DbType.String, 255, exAppParams.WorkDir);
      m_DbProvider.ExecuteNonQuery();
    }

      

    /// <summary>
    /// Sets Folder.
    /// </summary>
    /// <param name="itemId">Id of Folder</param>
    /// <param name="folderParams">Folder Parameters</param>
    public void SetFolder(int itemId, FolderParams folderParams)
    {
      // Cached first, so offline edits survive in cp even though the database is skipped.
      cp.SetFolderInCache(folderParams);

      if (GetXmlConfiguration.OfflineMode == true)
      {
        return;
      }

      // Needs an open m_DbProvider from the caller.
      m_DbProvider.SetCommand("jalraLiaSetFolder");

      m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
      m_DbProvider.AddParameter("@LastUpdate", DbType.DateTime, 8, folderParams.LastUpdate);
      m_DbProvider.AddParameter("@LastUpdateBy", DbType.String, 100, folderParams.LastUpdateBy);
      m_DbProvider.AddParameter("@Name", DbType.String, 255, folderParams.Name);
      m_DbProvider.AddParameterLargeText("@Description", folderParams.Description);
      m_DbProvider.AddParameter("@DefaultCredId", DbType.Int32, 4, folderParams.DefaultCredId);
      m_DbProvider.AddParameter("@FolderType", DbType.Int32, 4, (int)folderParams.FolderType);
      m_DbProvider.AddParameter("@TabColorStyle", DbType.Int32, 4, folderParams.TabColorStyle);
      m_DbProvider.AddParameter("@TabColor", DbType.String, 20, folderParams.TabColor);
      m_DbProvider.AddParameter("@Sorted", DbType.Boolean, 1, folderParams.Sorted);
      m_DbProvider.AddParameter("@ImageId", DbType.String, 40, folderParams.ImageId);
      m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
      m_DbProvider.ExecuteNonQuery();

      // Placement is saved after the folder row, from the folder's own CredentialsUsage and
      // CredentialsId. SetCredPlace has its own offline check, but the method has already returned
      // in that case.
      SetCredPlace(itemId, folderParams.CredentialsUsage, folderParams.CredentialsId);
    }

      

    /// <summary>
    /// Sets Connection.
    /// </summary>
    /// <param name="itemId">Id of Connection</param>
    /// <param name="connParams">Connection Parameters</param>
    public void SetConnection(int itemId, ConnectionParams connParams)
    {
      // Cached first. In offline mode the method ends after this line.
      cp.SetConnectionInCache(connParams);

      if (GetXmlConfiguration.OfflineMode == true)
      {
        return;
      }

      // Every connection column is listed here again rather than calling
      // AddNewConnectionCommonParams. A new connection column therefore has to be added both here
      // and there, and in GetConnectionParamsFromDataRow.
      m_DbProvider.SetCommand("jalraLiaSetConnection");

      m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
      m_DbProvider.AddParameter("@LastUpdate", DbType.DateTime, 8, connParams.LastUpdate);
      m_DbProvider.AddParameter("@LastUpdateBy", DbType.String, 100, connParams.LastUpdateBy);
      m_DbProvider.AddParameter("@ConnectionName", DbType.String, 255, connParams.GeneralParams.ConnectionName);
      m_DbProvider.AddParameter("@ServerName", DbType.String, 255, connParams.GeneralParams.ServerName);
      m_DbProvider.AddParameter("@MACAddress", DbType.String, 255, connParams.GeneralParams.MACAddress);
      m_DbProvider.AddParameter("@MgmtBoardUrl", DbType.String, 255, connParams.GeneralParams.MgmtBoardUrl);
      m_DbProvider.AddParameterLargeText("@Description", connParams.GeneralParams.Description);
      m_DbProvider.AddParameter("@ConnectionPlace", DbType.Int32, 4, connParams.GeneralParams.ConnectionPlace);
      m_DbProvider.AddParameter("@AutoSize", DbType.Boolean, 1, connParams.GeneralParams.AutoSize);
      m_DbProvider.AddParameter("@ResolutionX", DbType.Int32, 4, connParams.GeneralParams.ResolutionX);
      m_DbProvider.AddParameter("@ResolutionY", DbType.Int32, 4, connParams.GeneralParams.ResolutionY);
      m_DbProvider.AddParameter("@DefaultProtocol", DbType.Int32, 4, connParams.GeneralParams.DefaultProtocol);
      m_DbProvider.AddParameter("@IconId", DbType.String, 50, connParams.GeneralParams.IconId.ToString());
      m_DbProvider.AddParameter("@PreExtAppId", DbType.Int32, 4, connParams.GeneralParams.PreExtAppId);
      m_DbProvider.AddParameter("@PostExtAppId", DbType.Int32, 4, connParams.GeneralParams.PostExtAppId);
      m_DbProvider.AddParameter("@Monitor", DbType.Int32, 4, connParams.GeneralParams.Monitor);
      m_DbProvider.AddParameter("@TabColorStyle", DbType.Int32, 4, connParams.GeneralParams.TabColorStyle);
      m_DbProvider.AddParameter("@TabColor", DbType.String, 20, connParams.GeneralParams.TabColor);
      m_DbProvider.AddParameter("@DefaultCredId", DbType.Int32, 4, connParams.SecurityParams.DefaultCredId);
      m_DbProvider.AddParameter("@Port", DbType.String, 10, connParams.RDPParams.Port);
      m_DbProvider.AddParameter("@Console", DbType.Boolean, 1, connParams.RDPParams.Console);
      m_DbProvider.AddParameter("@ClipBoard", DbType.Boolean, 1, connParams.RDPParams.ClipBoard);
      m_DbProvider.AddParameter("@Printer", DbType.Boolean, 1, connParams.RDPParams.Printer);
      m_DbProvider.AddParameter("@Serial", DbType.Boolean, 1, connParams.RDPParams.Serial);
      m_DbProvider.AddParameter("@LocalDrives", DbType.Boolean, 1, connParams.RDPParams.LocalDrives);
      m_DbProvider.AddParameter("@PlugAndPlayDevices", DbType.Boolean, 1, connParams.RDPParams.PlugAndPlayDevices);
      m_DbProvider.AddParameter("@SmartCard", DbType.Boolean, 1, connParams.RDPParams.SmartCard);
      m_DbProvider.AddParameter("@DisplayConnBar", DbType.Boolean, 1, connParams.RDPParams.DisplayConnectionBar);
      m_DbProvider.AddParameter("@DesktopBackground", DbType.Boolean, 1, connParams.RDPParams.DesktopBackground);
      m_DbProvider.AddParameter("@WindowDrag", DbType.Boolean, 1, connParams.RDPParams.WindowDrag);
      m_DbProvider.AddParameter("@Themes", DbType.Boolean, 1, connParams.RDPParams.Themes);
      m_DbProvider.AddParameter("@BitmapCaching", DbType.Boolean, 1, connParams.RDPParams.BitmapCaching);
      m_DbProvider.AddParameter("@ReconnectIfDropped", DbType.Boolean, 1, connParams.RDPParams.ReconnectIfDropped);
      m_DbProvider.AddParameter("@DirectX", DbType.Boolean, 1, connParams.RDPParams.DirectX);
      m_DbProvider.AddParameter("@DesktopComposition", DbType.Boolean, 1, connParams.RDPParams.EnableDesktopComposition);
      m_DbProvider.AddParameter("@SmartSizing", DbType.Boolean, 1, connParams.RDPParams.SmartSizing);
      m_DbProvider.AddParameter("@FontSmoothing", DbType.Boolean, 1, connParams.RDPParams.EnableFontSmoothing);
      m_DbProvider.AddParameter("@RemoteAudio", DbType.Int32, 4, connParams.RDPParams.RemoteAudioPlayback);
      m_DbProvider.AddParameter("@RemoteAudioRecording", DbType.Int32, 4, connParams.RDPParams.RemoteAudioRecording);
      m_DbProvider.AddParameter("@KeyboardMode", DbType.Int32, 4, connParams.RDPParams.KeyboardMode);
      m_DbProvider.AddParameter("@RDPColorDepth", DbType.Int32, 4, connParams.RDPParams.ColorDepth);
      m_DbProvider.AddParameter("@TSGUsageMethod", DbType.Int32, 4, connParams.RDPAdvancedParams.TSGUsageMethod);
      m_DbProvider.AddParameter("@TSGServerName", DbType.String, 255, connParams.RDPAdvancedParams.TSGServerName);
      m_DbProvider.AddParameter("@TSGBypass", DbType.Boolean, 1, connParams.RDPAdvancedParams.TSGBypass);
      m_DbProvider.AddParameter("@TSGCredId", DbType.Int32, 4, connParams.RDPAdvancedParams.TSGCredentialsId);
      m_DbProvider.AddParameter("@TSGCredMode", DbType.Int32, 4, connParams.RDPAdvancedParams.TSGCredMode);
      m_DbProvider.AddParameter("@AuthenticationLevel", DbType.Int32, 4, connParams.RDPAdvancedParams.AuthenticationLevel);
      m_DbProvider.AddParameter("@UseStartProgram", DbType.Boolean, 1, connParams.RDPAdvancedParams.UseStartProgram);
      m_DbProvider.AddParameter("@StartProgram", DbType.String, 255, connParams.RDPAdvancedParams.StartProgram);
      m_DbProvider.AddParameter("@WorkDir", DbType.String, 255, connParams.RDPAdvancedParams.WorkDir);
      m_DbProvider.AddParameter("@ICAPort", DbType.String, 10, connParams.ICAParams.Port);
      m_DbProvider.AddParameter("@ICAEncryption", DbType.Int32, 4, connParams.ICAParams.Encryption);
      m_DbProvider.AddParameter("@ICALocalDrives", DbType.Boolean, 1, connParams.ICAParams.LocalDrives);
      m_DbProvider.AddParameter("@ICAPrinter", DbType.Boolean, 1, connParams.ICAParams.Printer);
      m_DbProvider.AddParameter("@ICALPTPort", DbType.Boolean, 1, connParams.ICAParams.LPTPort);
      m_DbProvider.AddParameter("@ICACOMPort", DbType.Boolean, 1, connParams.ICAParams.COMPort);
      m_DbProvider.AddParameter("@ICASmartSizing", DbType.Boolean, 1, connParams.ICAParams.SmartSizing);
      m_DbProvider.AddParameter("@ICACompression", DbType.Boolean, 1, connParams.ICAParams.Compression);
      m_DbProvider.AddParameter("@ICABitmapCaching", DbType.Boolean, 1, connParams.ICAParams.BitmapCaching);
      m_DbProvider.AddParameter("@ICAQueue", DbType.Boolean, 1, connParams.ICAParams.Queue);
      m_DbProvider.AddParameter("@ICASessionReliability", DbType.Boolean, 1, connParams.ICAParams.SessionReliability);
      m_DbProvider.AddParameter("@ICARemoteAudio", DbType.Int32, 4, connParams.ICAParams.RemoteAudio);
      m_DbProvider.AddParameter("@ICAColorDepth", DbType.Int32, 4, connParams.ICAParams.ColorDepth);
      m_DbProvider.AddParameter("@VNCPort", DbType.String, 10, connParams.VNCParams.Port);
      m_DbProvider.AddParameter("@VNCAuthentication", DbType.Int32, 4, connParams.VNCParams.Authentication);
      m_DbProvider.AddParameter("@VNCEncoding", DbType.Int32, 4, connParams.VNCParams.Encoding);
      m_DbProvider.AddParameter("@VNCCopyRect", DbType.Boolean, 1, connParams.VNCParams.CopyRect);
      m_DbProvider.AddParameter("@VNCSharedConnection", DbType.Boolean, 1, connParams.VNCParams.SharedConnection);
      m_DbProvider.AddParameter("@VNCViewOnly", DbType.Boolean, 1, connParams.VNCParams.ViewOnly);
      m_DbProvider.AddParameter("@VNCCursor", DbType.Int32, 4, connParams.VNCParams.Cursor);
      m_DbProvider.AddParameter("@VNCCursorShape", DbType.Int32, 4, connParams.VNCParams.CursorShape);
      m_DbProvider.AddParameter("@VNCAutoSizeMode", DbType.Int32, 4, connParams.VNCParams.AutoSizeMode);
      m_DbProvider.AddParameter("@VNCCustomCompression", DbType.Boolean, 1, connParams.VNCParams.CustomCompression);
      m_DbProvider.AddParameter("@VNCCustomCompressionValue", DbType.Int32, 4, connParams.VNCParams.CustomCompressionValue);
      m_DbProvider.AddParameter("@VNCJPEGCompression", DbType.Boolean, 1, connParams.VNCParams.JPEGCompression);
      m_DbProvider.AddParameter("@VNCJPEGCompressionValue", DbType.Int32, 4, connParams.VNCParams.JPEGCompressionValue);
      m_DbProvider.AddParameter("@VNCEnable8BitColor", DbType.Boolean, 1, connParams.VNCParams.Enable8BitColor);
      m_DbProvider.AddParameter("@VNCEmulate3Button", DbType.Boolean, 1, connParams.VNCParams.Emulate3Button);
      m_DbProvider.AddParameter("@VNCSwapButtons", DbType.Boolean, 1, connParams.VNCParams.SwapButtons);
      m_DbProvider.AddParameter("@VNCClipboard", DbType.Boolean, 1, connParams.VNCParams.Clipboard);
      m_DbProvider.AddParameter("@VNCProxyType", DbType.Int32, 4, connParams.VNCParams.ProxyType);
      m_DbProvider.AddParameter("@VNCProxyIP", DbType.String, 100, connParams.VNCParams.ProxyIP);
      m_DbProvider.AddParameter("@VNCProxyPort", DbType.Int32, 4, connParams.VNCParams.ProxyPort);
      m_DbProvider.AddParameter("@VNCProxyCredId", DbType.Int32, 4, connParams.VNCParams.ProxyCredentialsId);
      m_DbProvider.AddParameter("@VNCDSMKeyStorage", DbType.Int32, 4, connParams.VNCParams.DSMKeyStorage);
      m_DbProvider.AddParameter("@VNCDSMKeyPath", DbType.String, 50, connParams.VNCParams.DSMKeyPath);
      m_DbProvider.AddParameter("@VNCDSMKeyHex", DbType.String, 50, connParams.VNCParams.DSMKeyHex);
      m_DbProvider.AddParameter("@SSHPuTTYSession", DbType.String, 255, connParams.SSHParams.PuTTYSession);
      m_DbProvider.AddParameter("@SSHPort", DbType.String, 10, connParams.SSHParams.Port);
      m_DbProvider.AddParameter("@SSHCompression", DbType.Boolean, 1, connParams.SSHParams.Compression);
      m_DbProvider.AddParameter("@TelnetPuTTYSession", DbType.String, 255, connParams.TelnetParams.PuTTYSession);
      m_DbProvider.AddParameter("@TelnetPort", DbType.String, 10, connParams.TelnetParams.Port);
      m_DbProvider.AddParameter("@ExtAppId", DbType.Int32, 4, connParams.ExtAppParams.ExternalAppId);
      m_DbProvider.AddParameter("@ExtAppPort", DbType.Int32, 4, connParams.ExtAppParams.Port);
      // Here @Private comes from GeneralParams.Private, and @OwnerName is the current user only
      // when that flag is true.
      m_DbProvider.AddParameter("@Private", DbType.Boolean, 1, connParams.GeneralParams.Private);
      m_DbProvider.AddParameter("@OwnerName", DbType.String, 255, connParams.GeneralParams.Private == true ? m_UserFullName : "");
      m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
      m_DbProvider.ExecuteNonQuery();

      // This runs after jalraLiaSetConnection so the placement always follows the saved connection.
      SetCredPlace(itemId, connParams.SecurityParams.CredentialsUsage, connParams.SecurityParams.CredentialsId);
    }

      

    /// <summary>
    /// Stores how an item gets its credentials. jalraLiaSetCredPlace receives the item id, the
    /// user, the CredentialsUsage value and a credential id. Offline it does nothing, and online it
    /// needs an open m_DbProvider. The Add and Set methods for folders and connections call it
    /// after their own row is written.
    /// </summary>
    public void SetCredPlace(int itemId, CredentialsUsage credUsage, int personalCredId)
    {
      if (GetXmlConfiguration.OfflineMode == true)
      {
        return;
      }

      m_DbProvider.SetCommand("jalraLiaSetCredPlace");

      m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
      m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
      m_DbProvider.AddParameter("@CredentialsUsage", DbType.Int32, 4, credUsage);
      m_DbProvider.AddParameter("@CredentialsId", DbType.Int32, 4, personalCredId);
      m_DbProvider.ExecuteNonQuery();
    }

    /// <summary>
    /// Deletes Credentials.
    /// </summary>
    /// <param name="itemId">Id of Credentials</param>
    public void DeleteCredentials(int itemId)
    {
      // The row is deleted before the id is dropped from cp. If the procedure throws, the
      // exception propagates and cp keeps the item. There is no offline-mode branch.
      m_DbProvider.SetCommand("jalraLiaDeleteCredentials");

      m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
      m_DbProvider.ExecuteNonQuery();

      cp.RemoveCredentialsFromCache(itemId);
    }

      

    /// <summary>
    /// Deletes Folder.
    /// </summary>
    /// <param name="itemId">Id of Folder</param>
    public void DeleteFolder(int itemId)
    {
      // Database delete first, then the folder id is removed from cp. An exception from the
      // procedure leaves cp unchanged.
      m_DbProvider.SetCommand("jalraLiaDeleteFolder");

      m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
      m_DbProvider.ExecuteNonQuery();

      cp.RemoveFolderFromCache(itemId);
    }

      

    /// <summary>
    /// Deletes External Application.
    /// </summary>
    /// <param name="itemId">Id of External Application</param>
    public void DeleteExternalApplication(int itemId)
    {
      // Database delete first, then cp. There is no offline-mode branch.
      m_DbProvider.SetCommand("jalraLiaDeleteExternalApplication");

      m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
      m_DbProvider.ExecuteNonQuery();

      m_DbProvider.CloseConnection();

      cp.RemoveExternalAppFromCache(itemId);
    }

      

    /// <summary>
    /// Deletes Connection.
    /// </summary>
    /// <param name="itemId">Id of Connection</param>
    public void DeleteConnection(int itemId)
    {
      // Database delete first, then removal from cp. A failing procedure leaves the cached
      // connection in place.
      m_DbProvider.SetCommand("jalraLiaDeleteConnection");

      m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
      m_DbProvider.ExecuteNonQuery();

      cp.RemoveConnectionFromCache(itemId);
    }
      

      

    /// <summary>
    /// Reads Credentials from a DataRow.
    /// </summary>
    /// <param name="dr">DataRow of Credentials</param>
    /// <returns>Credentials</returns>
    private CredentialsParams GetCredentialsParamsFromDataRow(DataRow dr)
    {
      // A row with an Id of 0 or less maps to null. GetCredentials and GetSubCredentials then skip
      // caching or listing it.
      if (Helper.GetIntFromDataRow(dr, "Id") <= 0)
      {
        return null;
      }

      CredentialsParams credsParams = new CredentialsParams();
      credsParams.Id = Helper.GetIntFromDataRow(dr, "Id");
      credsParams.LastUpdate = Helper.GetDateTimeFromDataRow(dr, "LastUpdate");
      credsParams.LastUpdateBy = Helper.GetStringFromDataRow(dr, "LastUpdateBy");
      credsParams.Name = Helper.GetStringFromDataRow(dr, "Name");
      credsParams.Description = Helper.GetStringFromDataRow(dr, "Description");
      credsParams.UserName = Helper.GetStringFromDataRow(dr, "UserName");
      credsParams.Domain = Helper.GetStringFromDataRow(dr, "Domain");
      // PasswordPrompt and Private are read before the password because together they choose how
      // it is decoded.
      credsParams.PasswordPrompt = Helper.GetBooleanFromDataRow(dr, "PasswordPrompt");
      credsParams.UseLocalComputer = Helper.GetBooleanFromDataRow(dr, "UseLocalComputer");
      credsParams.Private = Helper.GetBooleanFromDataRow(dr, "Private");

      // A decoding failure does not stop the mapping. The credential comes back with
      // DecryptionError set and Password unassigned, after a message naming it by DisplayName and
      // Id.
      try
      {
        if (credsParams.PasswordPrompt == false)
        {
          if (credsParams.Private == true)
          {
            // Private rows hold Base64 of the stored bytes, reversing the private branch of
            // AddNewCredential and SetCredentials.
            credsParams.Password = Convert.FromBase64String(Helper.GetStringFromDataRow(dr, "Password"));
          }
          else
          {
            // Shared rows are decrypted with vSecureIT2.Decrypt and turned back into the stored
            // form with SetClearTextPassword, reversing Encrypt(GetClearTextPassword(...)) on
            // write.
            credsParams.Password = vSecureIT2.SetClearTextPassword(vSecureIT2.Decrypt(Helper.GetStringFromDataRow(dr, "Password")));
          }
        }
      }
      catch (Exception ex)
      {
        credsParams.DecryptionError = true;

        MessageHandler.ShowMessage(string.Format(Resources.MessageBox_CredentialsDecrypt_Error, credsParams.DisplayName, credsParams.Id), MessageTypes.Error, ex, true, true);
      }

      // ParentItemId, OrderNum and Sorted are read only when the result table has these columns.
      // Otherwise the properties keep their defaults.
      if (dr.Table.Columns.Contains("ParentItemId") == true)
      {
        credsParams.ParentId = Helper.GetIntFromDataRow(dr, "ParentItemId");
      }

      if (dr.Table.Columns.Contains("OrderNum") == true)
      {
        credsParams.OrderNum = Helper.GetIntFromDataRow(dr, "OrderNum");
      }

      if (dr.Table.Columns.Contains("Sorted") == true)
      {
        // The Sorted column fills SortAlpha here. The folder mapper reads SortAlpha from a column
        // named SortAlpha instead.
        credsParams.SortAlpha = Helper.GetBooleanFromDataRow(dr, "Sorted");
      }

      return credsParams;
    }

    /// <summary>
    /// Returns a credential by id, from cp first and otherwise from jalraLiaGetCredentials. An id
    /// of 0 or less gives null with no message. A missing row makes Rows[0] throw, which the catch
    /// reports as not found before returning null.
    /// </summary>
    public CredentialsParams GetCredentials(int itemId)
    {
      try
      {
        if(itemId <= 0)
          return null;

        // A cache hit returns the cached object without touching the database.
        CredentialsParams credsParams = cp.GetCredentialsFromCache(itemId);
        if (credsParams != null)
        {
          return credsParams;
        }

        m_DbProvider.SetCommand("jalraLiaGetCredentials");

        m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
        m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);

        DataSet ds = m_DbProvider.ExecuteDataSet();
        
        // Only the first row is used. An empty result throws IndexOutOfRangeException, which the
        // catch handles.
        DataRow dr = ds.Tables[0].Rows[0];

        credsParams = GetCredentialsParamsFromDataRow(dr);
        // Rows that map to null (Id of 0 or less) are not cached.
        if (credsParams != null)
        {
          cp.SetCredentialsInCache(credsParams);
        }

        return credsParams;
      }
      catch (Exception ex)
      {
        MessageHandler.ShowMessage(string.Format(Resources.MessageBox_CredentialsNotFound_Error, itemId), MessageTypes.Error, ex, true, true);
        return null;
      }
    }

    /// <summary>
    /// Performs the same cache-then-procedure lookup as GetCredentials and reports failures through
    /// the same MessageHandler call, so it also returns null after a message.
    /// </summary>
    public CredentialsParams GetCredentialsSilent(int itemId)
    {
      try
      {
        if (itemId <= 0)
          return null;

        CredentialsParams credsParams = cp.GetCredentialsFromCache(itemId);
        if (credsParams != null)
        {
          return credsParams;
        }

        m_DbProvider.SetCommand("jalraLiaGetCredentials");

        m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
        m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);

        DataSet ds = m_DbProvider.ExecuteDataSet();

        DataRow dr = ds.Tables[0].Rows[0];

        credsParams = GetCredentialsParamsFromDataRow(dr);
        if (credsParams != null)
        {
          cp.SetCredentialsInCache(credsParams);
        }

        return credsParams;
      }
      catch (Exception ex)
      {
        MessageHandler.ShowMessage(string.Format(Resources.MessageBox_CredentialsNotFound_Error, itemId), MessageTypes.Error, ex, true, true);
        return null;
      }
    }

      

      

    /// <summary>
    /// Checks if a Folder contains private Credentials of other users.
    /// </summary>
    /// <param name="parentItemId">Id of Folder</param>
    /// <returns>true, if private Credentials of other users exist</returns>
    public bool HasFolderPrivateCredsFromOtherUser(int parentItemId)
    {
      // Any row from the procedure gives true. Any exception, including a missing table, gives
      // false, so a failure looks the same as finding none.
      try
      {
        m_DbProvider.SetCommand("jalraLiaGetPrivateCredsFromOtherUser");

        m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, parentItemId);
        m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
        DataSet ds = m_DbProvider.ExecuteDataSet();

        if ((ds.Tables[0].Rows.Count > 0))
        {
          return true;
        }
        else
        {
          return false;
        }

      }
      catch (Exception)
      {
        return false;
      }
    }
    public List<CredentialsParams> GetSubCredentials(int parentItemId)
    {
      List<CredentialsParams> credsList = null;

      // Example: Caching false and the switch true still take this branch, and the inner test
      // below then refetches because of the switch.
      if ((cp.Caching | m_GetAllCredentialsForPwdChange) == true)
      {
        if ((cp.ReadAllSubCredentials == false)|m_GetAllCredentialsForPwdChange)
        {
          // The flag is set before the query, so a later call takes the cache branch even when
          // this query throws.
          cp.ReadAllSubCredentials = true;

          if (credsList == null)
          {
            credsList = new List<CredentialsParams>();
          }

          m_DbProvider.SetCommand("jalraLiaGetSubCredentials");

          // -2 is sent instead of parentItemId. The rows are matched against parentItemId in the
          // loop below.
          m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, -2);
          m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
          DataSet ds = m_DbProvider.ExecuteDataSet();
          foreach (DataRow dr in ds.Tables[0].Rows)
          {
            CredentialsParams credParam = GetCredentialsParamsFromDataRow(dr);
            if (credParam != null)
            {
              // Every valid row is cached, not only the matching ones, so later calls for any
              // parent can be answered from cp.
              cp.SetCredentialsInCache(credParam);
              // Example: with rows under parents 5, 5 and 9 and parentItemId 5, two credentials
              // are returned and three are cached. With the switch set, all three are returned.
              if ((credParam.ParentId == parentItemId)|m_GetAllCredentialsForPwdChange )
              {
                credsList.Add(credParam);
              }
            }
          }
        }
        else
        {
          // Cached path: the list is whatever cp holds for this parent. No database call is made.
          credsList = cp.GetCredentialListFromCache(parentItemId);
        }

      }
      else
      {
        //Cache is not turned on, so we read the Credentials from the Database
        if (credsList == null)
        {
          credsList = new List<CredentialsParams>();
        }

        m_DbProvider.SetCommand("jalraLiaGetSubCredentials");

        // The uncached path asks for this parent only and caches nothing.
        m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, parentItemId);
        m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
        DataSet ds = m_DbProvider.ExecuteDataSet();
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
          CredentialsParams credParam = GetCredentialsParamsFromDataRow(dr);
          if (credParam != null)
          {
            credsList.Add(credParam);
          }
        }
      }
      return credsList;
    }

      

    /// <summary>
    /// Gets a List of Folders for one Folder.
    /// 
    /// A Folder can now have three different representations for example:
    /// 
    ///  - one representation as Folder for Connections e.g. ("MyRootFolder")
    ///  - one representation as Folder for Credentials e.g. ("MyRootCredFolder")
    ///  - one representation as Folder for ExternalApplications ("MyRootAppFolder").
    ///
    ///  The Database Provider stays the same no matter which "Representation is displayed.
    ///  We just get all the Folders and if they have the same "FolderType" as required
    ///  (FolderTypes = Connection/Cred/Appl) they will be displayed.
    /// </summary>
    /// <param name="parentItemId">Id of Folder</param>
    /// <param name="folderType">FolderType (Connection/Cred/Appl)</param>
    /// <returns>List of Folders</returns>
    public List<FolderParams> GetSubFolders(int parentItemId, FolderTypes folderType)
    {
      // Same two-path scheme as GetSubCredentials, with a separate read-all flag for each folder
      // type.
      List<FolderParams> folderList = null;

      if (cp.Caching == true)
      {
        // Each folder type has its own flag. For example, the first AppFolder request loads all
        // application folders, while connection folders still wait for their own first request.
        if (((cp.ReadAllSubFoldersApp == false) && (folderType == FolderTypes.AppFolder))
          || ((cp.ReadAllSubFoldersConn == false) && (folderType == FolderTypes.ConnFolder))
          || ((cp.ReadAllSubFoldersCred == false) && (folderType == FolderTypes.CredFolder)))
        {
          // The flag for the requested type is set before the query. A failed query still marks
          // that type as read.
          if (folderType == FolderTypes.AppFolder)
          {
            cp.ReadAllSubFoldersApp = true;
          }

          if (folderType == FolderTypes.ConnFolder)
          {
            cp.ReadAllSubFoldersConn = true;
          }

          if (folderType == FolderTypes.CredFolder)
          {
            cp.ReadAllSubFoldersCred = true;
          }

          if (folderList == null)
          {
            folderList = new List<FolderParams>();
          }

          m_DbProvider.SetCommand("jalraLiaGetSubFolders");
          // Clears the provider's data set before the new parameters go in.
          m_DbProvider.ClearDataSet();

          // -1 is sent instead of parentItemId. The loop keeps only children of parentItemId but
          // caches all folders of this type.
          m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, -1);
          m_DbProvider.AddParameter("@FolderType", DbType.Int32, 4, (int)folderType);
          m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
          // The loop calls GetTabColorFromParent and GetFolder, which run ClearDataSet and new
          // commands on the same provider. Iterating a Copy keeps these rows independent of those
          // calls.
          DataSet ds = m_DbProvider.ExecuteDataSet().Copy();

          foreach (DataRow dr in ds.Tables[0].Rows)
          {
            FolderParams folderParam = GetFolderParamsFromDataRow(dr);

            // Only connection folders get an inherited tab color. GetTabColorFromParent climbs
            // their parents and may query the database for each parent not yet cached.
            if (folderType == FolderTypes.ConnFolder)
            {
              folderParam.InheritedTabColor = GetTabColorFromParent(folderParam.ParentId);
            }

            // Every folder of the type is cached; the next check decides which ones are also
            // returned.
            cp.SetFolderInCache(folderParam);
            if (folderParam.ParentId == parentItemId)
            {
              folderList.Add(folderParam);
            }
          }

          // After loading, the root folder's TabColor, or an empty string when the root cannot be
          // read, goes to cp.SetInheritedFolderTabColors starting at id 0.
          FolderParams root = GetFolder(0);
          cp.SetInheritedFolderTabColors(0, (root != null) ? root.TabColor : string.Empty);
        }
        else
        {
          // Cached path for a type that has already been fully read.
          folderList = cp.GetFolderListFromCache(parentItemId, folderType);
        }

      }
      else
      {
        if (folderList == null)
        {
          folderList = new List<FolderParams>();
        }

        m_DbProvider.SetCommand("jalraLiaGetSubFolders");
        m_DbProvider.ClearDataSet();

        // The uncached path asks for this parent only. It computes no inherited colors and caches
        // nothing.
        m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, parentItemId);
        m_DbProvider.AddParameter("@FolderType", DbType.Int32, 4, (int)folderType);
        m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
        DataSet ds = m_DbProvider.ExecuteDataSet();

        foreach (DataRow dr in ds.Tables[0].Rows)
        {
          folderList.Add(GetFolderParamsFromDataRow(dr));
        }
      }

      return folderList;
    }

      

    /// <summary>
    /// Finds the color a child inherits. Starting at parentItemId, it climbs through folders whose
    /// TabColorStyle is Default and stops at the first folder with another style or at the root (Id
    /// 0, ParentId 0). It returns "Random" for a Random folder, else that folder's TabColor, and
    /// empty when a folder cannot be read. Example: parent 7 (Default) with parent 3 (not Default,
    /// TabColor "Red") gives "Red". If 3 were Default under the root, the root's TabColor is
    /// returned whatever its style.
    /// </summary>
    private string GetTabColorFromParent(int parentItemId)
    {
      FolderParams folderParam = GetFolder(parentItemId);

      // Only a folder with Id 0 and ParentId 0 ends the climb as root. A folder with ParentId 0
      // and a nonzero Id goes one more step, to folder 0.
      while ((folderParam != null) && (folderParam.TabColorStyle == TabColorStyle.Default) &&
        ((folderParam.ParentId != 0) || (folderParam.Id != 0)))
      {
        folderParam = GetFolder(folderParam.ParentId);
      }

      if (folderParam != null)
      {
        if (folderParam.TabColorStyle == TabColorStyle.Random)
        {
          // Callers compare against this literal: GetFolder and GetConnection turn an inherited
          // "Random" back into TabColorStyle.Random.
          return "Random";
        }

        return folderParam.TabColor;
      }

      return string.Empty;
    }

    /// <summary>
    /// Gets List of External Applications.
    /// </summary>
    /// <param name="parentItemId">Id of Folder</param>
    /// <returns>List of External Applications</returns>
    public List<ExternalAppParams> GetSubExternalApps(int parentItemId)
    {
      // Same pattern as GetSubFolders with one read-all flag. Neither the bulk query nor the
      // per-parent query sends a user name.
      List<ExternalAppParams> exAppList = null;

      if (cp.Caching == true)
      {
        if (cp.ReadAllSubExternalApps == false)
        {
          // Marked as read before the query, as in the other list methods.
          cp.ReadAllSubExternalApps = true;

          if (exAppList == null)
          {
            exAppList = new List<ExternalAppParams>();
          }

          m_DbProvider.SetCommand("jalraLiaGetSubExternalApps");

          // -1 replaces the parent on the bulk read. Matching against parentItemId happens in the
          // loop.
          m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, -1);
          DataSet ds = m_DbProvider.ExecuteDataSet();

          foreach (DataRow dr in ds.Tables[0].Rows)
          {
            ExternalAppParams exAppParam = ReadExAppFromProvider(dr);
            cp.SetExternalAppInCache(exAppParam);

            // All rows are cached; only children of parentItemId are returned.
            if (exAppParam.ParentId == parentItemId)
            {
              exAppList.Add(exAppParam);
            }
          }
        }
        else
        {
          exAppList = cp.GetExternalAppListFromCache(parentItemId);
        }

      }
      else
      {
        if (exAppList == null)
        {
          exAppList = new List<ExternalAppParams>();
        }

        m_DbProvider.SetCommand("jalraLiaGetSubExternalApps");

        m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, parentItemId);
        DataSet ds = m_DbProvider.ExecuteDataSet();

        foreach (DataRow dr in ds.Tables[0].Rows)
        {
          // Uncached path: this parent's apps only, with nothing added to cp.
          exAppList.Add(ReadExAppFromProvider(dr));
        }
      }

      return exAppList;
    }

      

    /// <summary>
    /// Gets List of Connections.
    /// </summary>
    /// <param name="parentItemId">Id of Folder</param>
    /// <returns>List of Connections</returns>
    public List<ConnectionParams> GetSubConnections(int parentItemId)
    {
      return GetSubConnections(parentItemId, false);
    }

    /// <summary>
    /// Gets List of Connections.
    /// </summary>
    /// <param name="parentItemId">Id of Folder</param>
    /// <returns>List of Connections</returns>
    public List<ConnectionParams> GetSubConnections(int parentItemId, bool loadStructureDataOnly)
    {
      // Same two-path scheme as GetSubFolders. On the cached path each connection also gets its
      // inherited tab color.
      List<ConnectionParams> connList = null;

      if (cp.Caching == true)
      {
        if (cp.ReadAllSubConnections == false)
        {
          // Set before the query, so a failed read is not retried by later calls.
          cp.ReadAllSubConnections = true;

          if (connList == null)
          {
            connList = new List<ConnectionParams>();
          }

          m_DbProvider.SetCommand("jalraLiaGetSubConnections");

          m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, -1);
          m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
          // Copied because GetTabColorFromParent inside the loop can run GetFolder on the same
          // provider.
          DataSet ds = m_DbProvider.ExecuteDataSet().Copy();

          foreach (DataRow dr in ds.Tables[0].Rows)
          {
            ConnectionParams connParam = GetConnectionParamsFromDataRow(dr);
            // Connections inherit their color through their parent folder chain, the same way
            // connection folders do.
            connParam.GeneralParams.InheritedTabColor = GetTabColorFromParent(connParam.ParentId);
            cp.SetConnectionInCache(connParam);
            if (connParam.ParentId == parentItemId)
            {
              connList.Add(connParam);
            }
          }
        }
        else
        {
          // Cached path after the first full read.
          connList = cp.GetConnectionListFromCache(parentItemId);
        }
      }
      else
      {
        if (connList == null)
        {
          connList = new List<ConnectionParams>();
        }

        m_DbProvider.SetCommand("jalraLiaGetSubConnections");

        m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, parentItemId);
        m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
        DataSet ds = m_DbProvider.ExecuteDataSet();

        foreach (DataRow dr in ds.Tables[0].Rows)
        {
          // The uncached path maps rows only. No inherited color is set and nothing is cached.
          connList.Add(GetConnectionParamsFromDataRow(dr));
        }
      }

      return connList;
    }

      

    /// <summary>
    /// Reads a Folder from a DataRow.
    /// </summary>
    /// <param name="dr">DataRow of Folder</param>
    /// <returns>Folder</returns>
    private FolderParams GetFolderParamsFromDataRow(DataRow dr)
    {
      // Maps a folder row. ParentId keeps its default when the ParentItemId column is absent.
      FolderParams folderParams = new FolderParams();
      folderParams.Id = Helper.GetIntFromDataRow(dr, "Id");

      if (dr.Table.Columns.Contains("ParentItemId") == true)
      {
        folderParams.ParentId = Helper.GetIntFromDataRow(dr, "ParentItemId");
      }

      folderParams.LastUpdate = Helper.GetDateTimeFromDataRow(dr, "LastUpdate");
      folderParams.LastUpdateBy = Helper.GetStringFromDataRow(dr, "LastUpdateBy");
      folderParams.Name = Helper.GetStringFromDataRow(dr, "Name");
      folderParams.Description = Helper.GetStringFromDataRow(dr, "Description");
      folderParams.Sorted = Helper.GetBooleanFromDataRow(dr, "Sorted");
      folderParams.ImageId = Helper.GetStringFromDataRow(dr, "ImageId");
      // Integer columns are cast straight to the enum types. C# keeps values outside the enum as
      // unnamed numbers instead of failing.
      folderParams.TabColorStyle = (TabColorStyle)Helper.GetIntFromDataRow(dr, "TabColorStyle");
      folderParams.TabColor = Helper.GetStringFromDataRow(dr, "TabColor");
      folderParams.FolderType = (FolderTypes)Helper.GetIntFromDataRow(dr, "FolderType");

      // Only connection folders carry credential fields. For other folder types DefaultCredId,
      // CredentialsUsage and CredentialsId keep their defaults, so GetCredentialsUsedByHost sees
      // None and 0 for them.
      if (folderParams.FolderType == FolderTypes.ConnFolder)
      {
        folderParams.DefaultCredId = Helper.GetIntFromDataRow(dr, "DefaultCredId");

        if (dr.Table.Columns.Contains("CredUsage"))
        {
          folderParams.CredentialsUsage = (CredentialsUsage)Helper.GetIntFromDataRow(dr, "CredUsage");
        }

        if (dr.Table.Columns.Contains("CredId"))
        {
          folderParams.CredentialsId = Helper.GetIntFromDataRow(dr, "CredId");
        }
      }

      if (dr.Table.Columns.Contains("OrderNum") == true)
      {
        folderParams.OrderNum = Helper.GetIntFromDataRow(dr, "OrderNum");
      }

      // Folders read SortAlpha from a SortAlpha column. Credentials and external applications read
      // it from Sorted.
      if (dr.Table.Columns.Contains("SortAlpha") == true)
      {
        folderParams.SortAlpha = Helper.GetBooleanFromDataRow(dr, "SortAlpha");
      }

      //check the parent-id
      if (folderParams.Id == folderParams.ParentId && folderParams.Id > 0)
      {
        // A folder listed as its own parent (Id greater than 0, so the root with Id 0 and ParentId
        // 0 is exempt) is reported, given parent 0 in this object and moved to the root in the
        // database through MoveItem. Mapping such a row therefore writes to the database.
        MessageHandler.ShowMessage(string.Format(Resources.MessageBox_FolderPointToItself, folderParams.Name, folderParams.Id), MessageTypes.Error, string.Empty, true);
        folderParams.ParentId = 0;
        MoveItem(folderParams.Id, 0, ObjectTypes.jalraLia_Folder);
      }

      return folderParams;
    }

      

    /// <summary>
    /// Convenience overload that passes false as loadStructureDataOnly.
    /// </summary>
    public FolderParams GetFolder(int itemId)
    {
      return GetFolder(itemId, false);
    }

    /// <summary>
    /// Gets a Folder.
    /// </summary>
    /// <param name="itemId">Id of Folder</param>
    /// <returns>Folder</returns>
    public FolderParams GetFolder(int itemId, bool loadStructureDataOnly)
    {
      try
      {
        // A cache hit returns immediately, with no parameters cleared and no query run.
        FolderParams folderParams = cp.GetFolderFromCache(itemId);
        if (folderParams != null)
        {
          return folderParams;
        }

        // GetFolder is reached from GetTabColorFromParent and GetCredentialsUsedByHost in the
        // middle of other work, so it clears leftover parameters and data before building its own
        // command.
        m_DbProvider.ClearAllParameters();
        m_DbProvider.ClearDataSet();


        m_DbProvider.SetCommand("jalraLiaGetFolder");
        m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
        m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);

        DataSet ds = m_DbProvider.ExecuteDataSet();

        // An empty first table gives null without a message. Other failures show the
        // FolderNotFound message and also return null.
        if (ds.Tables[0].Rows.Count == 0)
        {
          return null;
        }

        DataRow dr = ds.Tables[0].Rows[0];

        folderParams = GetFolderParamsFromDataRow(dr);

        // An optional second result table supplies InheritedTabColor. A value of "Random" also
        // sets this folder's TabColorStyle to Random, overriding the style read from the row. If
        // that table is present but empty, Rows[0] throws and the lookup ends in the catch.
        if ((ds.Tables.Count > 1) && ds.Tables[1].Rows[0].Table.Columns.Contains("InheritedTabColor"))
        {
          folderParams.InheritedTabColor = Helper.GetStringFromDataRow(ds.Tables[1].Rows[0], "InheritedTabColor");
          if (folderParams.InheritedTabColor == "Random")
          {
            folderParams.TabColorStyle = TabColorStyle.Random;
          }
        }

        // Only database results reach this line, so each folder fetched here is added to cp.
        cp.SetFolderInCache(folderParams);

        return folderParams;
      }
      catch (Exception ex)
      {
        MessageHandler.ShowMessage(string.Format(Resources.MessageBox_FolderNotFound_Error, itemId), MessageTypes.Error, ex, true);
        return null;
      }
    }

      

    /// <summary>
    /// Reads a Connection from a DataRow.
    /// </summary>
    /// <param name="dr">DataRow of Connection</param>
    /// <returns>Connection</returns>
    private ConnectionParams GetConnectionParamsFromDataRow(DataRow dr)
    {
      // Maps a connection row. ParentId keeps its default when the ParentItemId column is missing,
      // unless the Id is -1.
      ConnectionParams connParams = new ConnectionParams();

      connParams.Id = Helper.GetIntFromDataRow(dr, "Id");

      if (dr.Table.Columns.Contains("ParentItemId") == true)
      {
        connParams.ParentId = Helper.GetIntFromDataRow(dr, "ParentItemId");
      }

      //Default Connection has -1 as Id (see "jalraLiaGetDefaultConnection" Stored Procedure)
      if (connParams.Id == -1)
      {
        // This matches SetDefaultConnection, which also caches the default connection under parent
        // -1.
        connParams.ParentId = -1;
      }

      connParams.LastUpdate = Helper.GetDateTimeFromDataRow(dr, "LastUpdate");
      connParams.LastUpdateBy = Helper.GetStringFromDataRow(dr, "LastUpdateBy");
      connParams.GeneralParams.ConnectionName = Helper.GetStringFromDataRow(dr, "ConnectionName");
      connParams.GeneralParams.ServerName = Helper.GetStringFromDataRow(dr, "ServerName");
      connParams.GeneralParams.MACAddress = Helper.GetStringFromDataRow(dr, "MACAddress");
      connParams.GeneralParams.MgmtBoardUrl = Helper.GetStringFromDataRow(dr, "MgmtBoardUrl");
      connParams.GeneralParams.Description = Helper.GetStringFromDataRow(dr, "Description");
      // Enum columns are cast directly. An unknown stored number stays as that number in the enum
      // field.
      connParams.GeneralParams.ConnectionPlace = (ConnectionPlace)Helper.GetIntFromDataRow(dr, "ConnectionPlace");
      connParams.GeneralParams.AutoSize = Helper.GetBooleanFromDataRow(dr, "AutoSize");
      connParams.GeneralParams.ResolutionX = Helper.GetIntFromDataRow(dr, "ResolutionX");
      connParams.GeneralParams.ResolutionY = Helper.GetIntFromDataRow(dr, "ResolutionY");
      connParams.GeneralParams.DefaultProtocol = (ConnectionProtocol)Helper.GetIntFromDataRow(dr, "DefaultProtocol");
      connParams.GeneralParams.IconId = Helper.GetStringFromDataRow(dr, "IconId");
      connParams.GeneralParams.PreExtAppId = Helper.GetIntFromDataRow(dr, "PreExtAppId");
      connParams.GeneralParams.PostExtAppId = Helper.GetIntFromDataRow(dr, "PostExtAppId");
      connParams.GeneralParams.Monitor = Helper.GetIntFromDataRow(dr, "Monitor");
      connParams.GeneralParams.TabColorStyle = (TabColorStyle)Helper.GetIntFromDataRow(dr, "TabColorStyle");
      connParams.GeneralParams.TabColor = Helper.GetStringFromDataRow(dr, "TabColor");
      connParams.SecurityParams.DefaultCredId = Helper.GetIntFromDataRow(dr, "DefaultCredId");
      connParams.RDPParams.Port = Helper.GetStringFromDataRow(dr, "Port");
      connParams.RDPParams.Console = Helper.GetBooleanFromDataRow(dr, "Console");
      connParams.RDPParams.ClipBoard = Helper.GetBooleanFromDataRow(dr, "ClipBoard");
      connParams.RDPParams.Printer = Helper.GetBooleanFromDataRow(dr, "Printer");
      connParams.RDPParams.Serial = Helper.GetBooleanFromDataRow(dr, "Serial");
      connParams.RDPParams.LocalDrives = Helper.GetBooleanFromDataRow(dr, "LocalDrives");
      connParams.RDPParams.PlugAndPlayDevices = Helper.GetBooleanFromDataRow(dr, "PlugAndPlayDevices");
      connParams.RDPParams.SmartCard = Helper.GetBooleanFromDataRow(dr, "SmartCard");
      connParams.RDPParams.DesktopBackground = Helper.GetBooleanFromDataRow(dr, "DesktopBackground");
      connParams.RDPParams.WindowDrag = Helper.GetBooleanFromDataRow(dr, "WindowDrag");
      connParams.RDPParams.Themes = Helper.GetBooleanFromDataRow(dr, "Themes");
      connParams.RDPParams.BitmapCaching = Helper.GetBooleanFromDataRow(dr, "BitmapCaching");
      connParams.RDPParams.ReconnectIfDropped = Helper.GetBooleanFromDataRow(dr, "ReconnectIfDropped");
      connParams.RDPParams.DirectX = Helper.GetBooleanFromDataRow(dr, "DirectX");
      connParams.RDPParams.EnableDesktopComposition = Helper.GetBooleanFromDataRow(dr, "DesktopComposition");
      connParams.RDPParams.SmartSizing = Helper.GetBooleanFromDataRow(dr, "SmartSizing");
      connParams.RDPParams.EnableFontSmoothing = Helper.GetBooleanFromDataRow(dr, "FontSmoothing");
      connParams.RDPParams.DisplayConnectionBar = Helper.GetBooleanFromDataRow(dr, "DisplayConnBar");
      connParams.RDPParams.RemoteAudioPlayback = (RDPRemoteAudioPlayback)Helper.GetIntFromDataRow(dr, "RemoteAudio");
      connParams.RDPParams.RemoteAudioRecording = (RDPRemoteAudioRecording)Helper.GetIntFromDataRow(dr, "RemoteAudioRecording");
      connParams.RDPParams.KeyboardMode = (RDPKeyboardMode)Helper.GetIntFromDataRow(dr, "KeyboardMode");
      connParams.RDPParams.ColorDepth = (RDPColorDepth)Helper.GetIntFromDataRow(dr, "RDPColorDepth");
      connParams.RDPAdvancedParams.TSGUsageMethod = (TSGUsageMethod)Helper.GetIntFromDataRow(dr, "TSGUsageMethod");
      connParams.RDPAdvancedParams.TSGServerName = Helper.GetStringFromDataRow(dr, "TSGServerName");
      connParams.RDPAdvancedParams.TSGBypass = Helper.GetBooleanFromDataRow(dr, "TSGBypass");
      connParams.RDPAdvancedParams.TSGCredentialsId = Helper.GetIntFromDataRow(dr, "TSGCredId");
      connParams.RDPAdvancedParams.TSGCredMode = (TSGCredMode)Helper.GetIntFromDataRow(dr, "TSGCredMode");
      connParams.RDPAdvancedParams.AuthenticationLevel = (AuthenticationLevel)Helper.GetIntFromDataRow(dr, "AuthenticationLevel");
      connParams.RDPAdvancedParams.UseStartProgram = Helper.GetBooleanFromDataRow(dr, "UseStartProgram");
      connParams.RDPAdvancedParams.StartProgram = Helper.GetStringFromDataRow(dr, "StartProgram");
      connParams.RDPAdvancedParams.WorkDir = Helper.GetStringFromDataRow(dr, "WorkDir");
      connParams.ICAParams.Port = Helper.GetStringFromDataRow(dr, "ICAPort");
      connParams.ICAParams.Encryption = (ICAEncryption)Helper.GetIntFromDataRow(dr, "ICAEncryption");
      connParams.ICAParams.LocalDrives = Helper.GetBooleanFromDataRow(dr, "ICALocalDrives");
      connParams.ICAParams.Printer = Helper.GetBooleanFromDataRow(dr, "ICAPrinter");
      connParams.ICAParams.LPTPort = Helper.GetBooleanFromDataRow(dr, "ICALPTPort");
      connParams.ICAParams.COMPort = Helper.GetBooleanFromDataRow(dr, "ICACOMPort");
      connParams.ICAParams.SmartSizing = Helper.GetBooleanFromDataRow(dr, "ICASmartSizing");
      connParams.ICAParams.Compression = Helper.GetBooleanFromDataRow(dr, "ICACompression");
      connParams.ICAParams.BitmapCaching = Helper.GetBooleanFromDataRow(dr, "ICABitmapCaching");
      connParams.ICAParams.Queue = Helper.GetBooleanFromDataRow(dr, "ICAQueue");
      connParams.ICAParams.SessionReliability = Helper.GetBooleanFromDataRow(dr, "ICASessionReliability");
      connParams.ICAParams.RemoteAudio = (ICARemoteAudio)Helper.GetIntFromDataRow(dr, "ICARemoteAudio");
      connParams.ICAParams.ColorDepth = (ICAColorDepth)Helper.GetIntFromDataRow(dr, "ICAColorDepth");
      connParams.VNCParams.Port = Helper.GetStringFromDataRow(dr, "VNCPort");
      connParams.VNCParams.Authentication = (VNCAuthentication)Helper.GetIntFromDataRow(dr, "VNCAuthentication");
      connParams.VNCParams.Encoding = (VNCEncoding)Helper.GetIntFromDataRow(dr, "VNCEncoding");
      connParams.VNCParams.CopyRect = Helper.GetBooleanFromDataRow(dr, "VNCCopyRect");
      connParams.VNCParams.SharedConnection = Helper.GetBooleanFromDataRow(dr, "VNCSharedConnection");
      connParams.VNCParams.ViewOnly = Helper.GetBooleanFromDataRow(dr, "VNCViewOnly");
      connParams.VNCParams.Cursor = (VNCCursor)Helper.GetIntFromDataRow(dr, "VNCCursor");
      connParams.VNCParams.CursorShape = (VNCCursorShape)Helper.GetIntFromDataRow(dr, "VNCCursorShape");
      connParams.VNCParams.AutoSizeMode = (VNCAutoSizeMode)Helper.GetIntFromDataRow(dr, "VNCAutoSizeMode");
      connParams.VNCParams.CustomCompression = Helper.GetBooleanFromDataRow(dr, "VNCCustomCompression");

      connParams.VNCParams.CustomCompressionValue = Helper.GetIntFromDataRow(dr, "VNCCustomCompressionValue");
      // Only an exact 0 is changed. Any other stored value, in range or not, is kept as read.
      if (connParams.VNCParams.CustomCompressionValue == 0)
      {
        //Fix, since 3.5.5 Compression-Levels are 1 to 10 => default = 1
        connParams.VNCParams.CustomCompressionValue = 1;
      }
      connParams.VNCParams.JPEGCompression = Helper.GetBooleanFromDataRow(dr, "VNCJPEGCompression");
      connParams.VNCParams.JPEGCompressionValue = Helper.GetIntFromDataRow(dr, "VNCJPEGCompressionValue");
      connParams.VNCParams.Enable8BitColor = Helper.GetBooleanFromDataRow(dr, "VNCEnable8BitColor");
      connParams.VNCParams.Emulate3Button = Helper.GetBooleanFromDataRow(dr, "VNCEmulate3Button");
      connParams.VNCParams.SwapButtons = Helper.GetBooleanFromDataRow(dr, "VNCSwapButtons");
      connParams.VNCParams.Clipboard = Helper.GetBooleanFromDataRow(dr, "VNCClipboard");
      connParams.VNCParams.ProxyType = (VNCProxyType)Helper.GetIntFromDataRow(dr, "VNCProxyType");
      // ProxyIP is read with GetToStringFromDataRow, unlike the other string columns, which use
      // GetStringFromDataRow.
      connParams.VNCParams.ProxyIP = Helper.GetToStringFromDataRow(dr, "VNCProxyIP");
      connParams.VNCParams.ProxyPort = Helper.GetIntFromDataRow(dr, "VNCProxyPort");
      connParams.VNCParams.ProxyCredentialsId = Helper.GetIntFromDataRow(dr, "VNCProxyCredId");
      connParams.VNCParams.DSMKeyStorage = (VNCDSMKeyStorage)Helper.GetIntFromDataRow(dr, "VNCDSMKeyStorage");
      connParams.VNCParams.DSMKeyPath = Helper.GetStringFromDataRow(dr, "VNCDSMKeyPath");
      connParams.VNCParams.DSMKeyHex = Helper.GetStringFromDataRow(dr, "VNCDSMKeyHex");
      connParams.SSHParams.PuTTYSession = Helper.GetStringFromDataRow(dr, "SSHPuTTYSession");
      connParams.SSHParams.Port = Helper.GetStringFromDataRow(dr, "SSHPort");
      connParams.SSHParams.Compression = Helper.GetBooleanFromDataRow(dr, "SSHCompression");
      connParams.TelnetParams.PuTTYSession = Helper.GetStringFromDataRow(dr, "TelnetPuTTYSession");
      connParams.TelnetParams.Port = Helper.GetStringFromDataRow(dr, "TelnetPort");
      connParams.ExtAppParams.ExternalAppId = Helper.GetIntFromDataRow(dr, "ExtAppId");
      connParams.ExtAppParams.Port = Helper.GetIntFromDataRow(dr, "ExtAppPort");
      // Private is always false after a read because no private column is mapped. Saving such an
      // object through SetConnection sends @Private false unless the caller changes it.
      connParams.GeneralParams.Private = false;

      // CredUsage and CredId are read only when the result has them. Otherwise SecurityParams
      // keeps its defaults, which GetCredentialsUsedByHost then uses.
      if (dr.Table.Columns.Contains("CredUsage"))
      {
        connParams.SecurityParams.CredentialsUsage = (CredentialsUsage)Helper.GetIntFromDataRow(dr, "CredUsage");
      }

      if (dr.Table.Columns.Contains("CredId"))
      {
        connParams.SecurityParams.CredentialsId = Helper.GetIntFromDataRow(dr, "CredId");
      }

      // OrderNum is optional here as well; without the column the default stays.
      if (dr.Table.Columns.Contains("OrderNum") == true)
      {
        connParams.OrderNum = Helper.GetIntFromDataRow(dr, "OrderNum");
      }

      return connParams;
    }

    /// <summary>
    /// Convenience overload that passes false as loadStructureDataOnly.
    /// </summary>
    public ConnectionParams GetConnection(int itemId)
    {
      return GetConnection(itemId, false);
    }

    /// <summary>
    /// Gets a Connection.
    /// </summary>
    /// <param name="itemId">Id of Connection</param>
    /// <returns>Connection</returns>
    public ConnectionParams GetConnection(int itemId, bool loadStructureDataOnly)
    {
      try
      {
        // A cache hit returns the cached object with no database call.
        ConnectionParams connParams = cp.GetConnectionFromCache(itemId);
        if (connParams != null)
        {
          return connParams;
        }

        m_DbProvider.SetCommand("jalraLiaGetConnection");
        m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
        m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
        DataSet ds = m_DbProvider.ExecuteDataSet();
        // Only the first row is used. An empty result throws and lands in the catch.
        DataRow dr = ds.Tables[0].Rows[0];

        connParams = GetConnectionParamsFromDataRow(dr);

        // Same optional second table as in GetFolder. An inherited "Random" forces TabColorStyle
        // to Random on the connection.
        if ((ds.Tables.Count > 1) && ds.Tables[1].Rows[0].Table.Columns.Contains("InheritedTabColor"))
        {
          connParams.GeneralParams.InheritedTabColor = Helper.GetStringFromDataRow(ds.Tables[1].Rows[0], "InheritedTabColor");
          if (connParams.GeneralParams.InheritedTabColor == "Random")
          {
            connParams.GeneralParams.TabColorStyle = TabColorStyle.Random;
          }
        }

        // Only database results are cached here; the cache-hit path returned earlier.
        cp.SetConnectionInCache(connParams);

        return connParams;
      }
      catch (Exception ex)
      {
        // A message is shown only for ids of 0 or more, so a failed lookup of the default
        // connection's -1 id returns null quietly.
        if (itemId > -1)
          MessageHandler.ShowMessage(string.Format(Resources.MessageBox_ConnectionNotFound_Error, itemId), MessageTypes.Error, ex, true);
        return null;
      }
    }

    /// <summary>
    /// Get the OrderNum which corresponds to an Id.
    /// </summary>
    /// <param name="itemId">Id</param>
    /// <returns>OrderNum</returns>
    public int GetItemOrderNum(int itemId, ObjectTypes itemType)
    {
      try
      {
        // Three readers share jalraLiaGetParentItemId. This one takes OrderNum from the first row and
        // returns 0, with a message, when there is no row.
        m_DbProvider.SetCommand("jalraLiaGetParentItemId");
        m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
        DataSet ds = m_DbProvider.ExecuteDataSet();

        DataRow dr = ds.Tables[0].Rows[0];

        // The OrderNum column is read from that first row.
        return Helper.GetIntFromDataRow(dr, "OrderNum");
      }
      catch (Exception ex)
      {
        MessageHandler.ShowMessage(string.Format(Resources.MessageBox_OrderNumNotFound_Error, itemId), MessageTypes.Error, ex, true, true);
        return 0;
      }
    }

      

    /// <summary>
    /// Gets IndexTableParams.
    /// </summary>
    /// <param name="itemId">Id of Item</param>
    /// <returns>IndexTableParams</returns>
    public IndexTableParams GetIndexTableParams(int itemId)
    {
      // Shares the jalraLiaGetParentItemId procedure but reads through a data reader instead of a
      // data set.
      try
      {
        m_DbProvider.SetCommand("jalraLiaGetParentItemId");
        m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);

        // Opens a reader on m_DbProvider. It is closed with CloseReader below before the next
        // command.
        m_DbProvider.ExecuteReader();

        IndexTableParams itParam = new IndexTableParams();
        // With no row, an IndexTableParams with default values is returned, not null.
        if (m_DbProvider.ReadNextRow() == true)
        {
          itParam.Id = m_DbProvider.GetInt32FromReader("Id");
          itParam.OrderNum = m_DbProvider.GetInt32FromReader("OrderNum");
          itParam.ParentId = m_DbProvider.GetInt32FromReader("ParentItemId");
          itParam.Type = m_DbProvider.GetStringFromReader("Type");
        }

        // If a reader call throws, this line is skipped and the catch returns null.
        m_DbProvider.CloseReader();

        return itParam;
      }
      catch (Exception ex)
      {
        MessageHandler.ShowMessage(string.Format(Resources.MessageBox_OrderNumNotFound_Error, itemId), MessageTypes.Error, ex, true, true);
        return null;
      }
    }

      
    /// <summary>
    /// Get the ParentItemId of an Item.
    /// </summary>
    /// <param name="itemId">Id of Item</param>
    /// <returns>ParentItemId</returns>
    public int GetParentItemId(int itemId)
    {
      // Third reader of jalraLiaGetParentItemId. It returns the ParentItemId column of the first
      // row.
      try
      {
        m_DbProvider.SetCommand("jalraLiaGetParentItemId");
        m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
        DataSet ds = m_DbProvider.ExecuteDataSet();

        DataRow dr = ds.Tables[0].Rows[0];

        return Helper.GetIntFromDataRow(dr, "ParentItemId");
      }
      catch (Exception ex)
      {
        MessageHandler.ShowMessage(string.Format(Resources.MessageBox_ParentNotFound_Error, itemId), MessageTypes.Error, ex, true, true);
        // -1 after a message. A caller cannot tell this from a real parent of -1, which is the
        // parent given to the default connection.
        return -1;
      }
    }

      

    /// <summary>
    /// Adds a new History item.
    /// </summary>
    /// <param name="connParams">Connection Parameters</param>
    /// <param name="disconnect">is Disconnect</param>
    /// <param name="connDate">Date and Time of Connection</param>
    /// <param name="clientName">Client Name</param>
    public void AddNewHistoryItem(ConnectionParams connParams, bool disconnect, DateTime connDate, string clientName)
    {
      if (GetXmlConfiguration.OfflineMode == true)
      {
        return;
      }

      // Stays empty unless both preference checks below allow the console user to be logged.
      string strConUser = string.Empty;
      // The console user is filled in only when logging it is on and this preference is false.
      // Otherwise an empty string is stored.
      if (GetPreferences.GetValueAsBoolean(PreferencesTypes.jalraLia_LogConsoleUserInConnectionHistory) && !GetPreferences.GetValueAsBoolean(PreferencesTypes.Administrator_HideUserName))
      {
        strConUser = vCCUser.GetUserIdentity().FullName;
      }

      m_DbProvider.SetCommand("jalraLiaAddNewHistoryItem");

      // Nothing is logged in offline mode; the method returns before this point.
      m_DbProvider.AddParameter("@Id", DbType.Int32, 4, connParams.Id);
      // For HTTP connections the management URL is logged as the server. ServerName is used
      // instead only when MgmtBoardUrl equals string.Empty.
      if (connParams.ConnProtocol == ConnectionProtocol.HTTP)
        m_DbProvider.AddParameter("@ServerName", DbType.String, 255, connParams.GeneralParams.MgmtBoardUrl == string.Empty ? connParams.GeneralParams.ServerName : connParams.GeneralParams.MgmtBoardUrl);
      else
        m_DbProvider.AddParameter("@ServerName", DbType.String, 255, connParams.GeneralParams.ServerName);
      m_DbProvider.AddParameter("@ConnectionName", DbType.String, 255, connParams.GeneralParams.ConnectionName);
      m_DbProvider.AddParameter("@Disconnect", DbType.Boolean, 1, disconnect);
      m_DbProvider.AddParameter("@ConnectionDate", DbType.DateTime, 8, connDate);
      m_DbProvider.AddParameter("@Protocol", DbType.Int32, 4, (int)connParams.ConnProtocol);
      // The user column holds the attached credential's DisplayName, or an empty string when no
      // credential is attached.
      m_DbProvider.AddParameter("@UserName", DbType.String, 255, connParams.Credentials != null ? connParams.Credentials.DisplayName : string.Empty);
      m_DbProvider.AddParameter("@ConsoleUser", DbType.String, 255, strConUser);
      m_DbProvider.AddParameter("@ClientName", DbType.String, 255, clientName);
      m_DbProvider.ExecuteNonQuery();
    }

      

    /// <summary>
    /// Gets History as List of HistoryParams.
    /// </summary>
    /// <returns>List of HistoryParams</returns>
    public List<HistoryParams> GetHistory()
    {
      // No connection handling here: m_DbProvider must already be open, and an empty result gives
      // an empty list.
      List<HistoryParams> histParamsList = new List<HistoryParams>();

      m_DbProvider.SetCommand("jalraLiaGetHistory");
      DataSet ds = m_DbProvider.ExecuteDataSet();

      // Each row becomes one HistoryParams, in the order the procedure returns them.
      foreach (DataRow dr in ds.Tables[0].Rows)
      {
        HistoryParams histParam = new HistoryParams();

        histParam.Id = Helper.GetIntFromDataRow(dr, "Id");
        histParam.ServerName = Helper.GetStringFromDataRow(dr, "ServerName");
        histParam.ConnectionName = Helper.GetStringFromDataRow(dr, "ConnectionName");
        histParam.Disconnect = Helper.GetBooleanFromDataRow(dr, "Disconnect");
        histParam.ConnectionDate = Helper.GetDateTimeFromDataRow(dr, "ConnectionDate");
        histParam.Protocol = (ConnectionProtocol)Helper.GetIntFromDataRow(dr, "Protocol");
        histParam.UserName = Helper.GetStringFromDataRow(dr, "UserName");
        histParam.ServerName = Helper.GetStringFromDataRow(dr, "ServerName");
        histParam.ConsoleUser = Helper.GetStringFromDataRow(dr, "ConsoleUser");
        histParam.ClientName = Helper.GetStringFromDataRow(dr, "ClientName");
        histParamsList.Add(histParam);
      }

      return histParamsList;
    }

      

    /// <summary>
    /// Clears History.
    /// </summary>
    /// <param name="maxItems">Maximum number of Items to be kept (as long above older than date)</param>
    /// <param name="olderThanDate">History older than this date gets deleted</param>
    public void ClearHistory(int maxItems, DateTime olderThanDate)
    {
      m_DbProvider.SetCommand("jalraLiaClearHistory");
      m_DbProvider.AddParameter("@MaxItems", DbType.Int32, 4, maxItems);
      // DateTime.MinValue is treated as absent and sent as DBNull. Any other date is passed
      // through. Example: ClearHistory(100, DateTime.MinValue) sends @MaxItems 100 and a null
      // @OlderThanDate.
      m_DbProvider.AddParameter("@OlderThanDate", DbType.DateTime, 8, olderThanDate != DateTime.MinValue ? olderThanDate : (object)DBNull.Value);
      m_DbProvider.ExecuteNonQuery();
    }

      

    /// <summary>
    /// Moves an Item to another Folder.
    /// </summary>
    /// <param name="itemId">Id of Item that has to be moved</param>
    /// <param name="parentItemId">Id of Parent Folder</param>
    /// <param name="itemType">Type of Item (e.g. Connection) that has to be moved</param>
    public void MoveItem(int itemId, int parentItemId, ObjectTypes itemType)
    {
      #region Database Action
      // The database move happens only when online. cp is updated in either mode when caching is
      // on.
      if (GetXmlConfiguration.OfflineMode == false)
      {
        m_DbProvider.SetCommand("jalraLiaMoveItem");
        m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
        m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, parentItemId);

        // @NextOrderNum is added with value 0 and no direction argument, then read back after
        // execution.
        m_DbProvider.AddParameter("@NextOrderNum", DbType.Int32, 4, 0);

        m_DbProvider.ExecuteNonQuery();

        int newOrderNum = (int)m_DbProvider.GetOutputParameter("@NextOrderNum");
      }
      #endregion

      if (cp.Caching == true)
      {
        // cp.MoveItem receives 0 as the order number.
        cp.MoveItem(itemId, parentItemId, 0, itemType);
      }
    }

      

    /// <summary>
    /// Changes the OrderNum of an Item.
    /// </summary>
    /// <param name="itemId">Id of Item</param>
    /// <param name="orderNum">OrderNum</param>
    public void ChangeItemOrderNum(int itemId, int orderNum, ObjectTypes itemType)
    {
      #region Database Action
      // The database is changed only when online. The cache is changed in either mode when caching
      // is on.
      if (GetXmlConfiguration.OfflineMode == false)
      {
        m_DbProvider.SetCommand("jalraLiaChangeItemOrderNum");
        m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
        m_DbProvider.AddParameter("@OrderNum", DbType.Int32, 4, orderNum);
        m_DbProvider.ExecuteNonQuery();
      }
      #endregion

      if (cp.Caching == true)
      {
        // cp receives the same order number sent to the database.
        cp.ChangeItemOrderNum(itemId, orderNum, itemType);
      }
    }

    /// <summary>
    /// Returns the HostId column of every row jalraLiaGetAffectedConnections returns for a
    /// credential id and a parent folder. The two public wrappers below pass 0 for the argument
    /// they do not use.
    /// </summary>
    private List<int> GetAffectedConnections(int credentialsId, int parentItemId)
    {
      List<int> retVal = new List<int>();

      m_DbProvider.SetCommand("jalraLiaGetAffectedConnections");
      m_DbProvider.AddParameter("@CredentialsId", DbType.Int32, 4, credentialsId);
      m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, parentItemId);
      m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
      DataSet ds = m_DbProvider.ExecuteDataSet();

      foreach (DataRow dr in ds.Tables[0].Rows)
      {
        retVal.Add(Helper.GetIntFromDataRow(dr, "HostId"));
      }
      return retVal;
    }

    /// <summary>
    /// Asks by credential only; the parent folder argument is 0.
    /// </summary>
    public List<int> GetConnectionsOfCredentials(int credentialsId)
    {
      return GetAffectedConnections(credentialsId, 0);
    }

    /// <summary>
    /// Asks by parent folder only; the credential argument is 0.
    /// </summary>
    public List<int> GetInheritedSubConnections(int parentItemId)
    {
      return GetAffectedConnections(0, parentItemId);
    }

    /// <summary>
    /// Resolves the credential id a connection ends up with. Assigned returns its own
    /// CredentialsId. Default, or None with a DefaultCredId above 0, returns DefaultCredId. If the
    /// usage is Inherit or the item sits under a folder, the parent folder is resolved by the
    /// FolderParams overload; otherwise the result is 0. Example: usage None, DefaultCredId 0,
    /// ParentId 4 resolves folder 4; if folder 4 is Assigned with CredentialsId 12, the result is
    /// 12.
    /// </summary>
    public int GetCredentialsUsedByHost(ConnectionParams connParam)
    {
      CredentialsUsage credUsage = CredentialsUsage.None;
      int credId = 0;
      int defaultCredId = 0;

      if (connParam == null)
        return 0;

      // Only these three values and the ids decide the result; no other connection field is looked
      // at.
      credUsage = connParam.SecurityParams.CredentialsUsage;
      credId = connParam.SecurityParams.CredentialsId;
      defaultCredId = connParam.SecurityParams.DefaultCredId;

      if (credUsage == CredentialsUsage.Assigned)
      {
        return credId;
      }
      else if (credUsage == CredentialsUsage.Default ||
        ((credUsage == CredentialsUsage.None) && (defaultCredId > 0)))
      {
        // This covers rows saved with usage None but a DefaultCredId, which are treated like
        // Default.
        return defaultCredId;
      }
      else if ((credUsage == CredentialsUsage.Inherit) ||
        (connParam.ParentId > 0) ||
        (connParam.ParentId == 0 && connParam.Id > 0))
      {
        //defaults and root cred should not be considered for parent-check since 4.3.1387
        FolderParams parent = GetFolder(connParam.ParentId);
        // GetFolder may query the database when the parent is not cached. A parent that cannot be
        // read gives null, and the overload returns 0 for null.
        return GetCredentialsUsedByHost(parent);
      }

      return 0;
    }

    /// <summary>
    /// Same rules for a folder. Recursion moves one parent up per call. A root folder (Id 0,
    /// ParentId 0) with usage None and no DefaultCredId fails every test and gives 0.
    /// </summary>
    public int GetCredentialsUsedByHost(FolderParams folderParams)
    {

      CredentialsUsage credUsage = CredentialsUsage.None;
      int credId = 0;
      int defaultCredId = 0;

      if (folderParams == null)
        return 0;

      // Only connection folders carry these values from the database; other folder types keep None
      // and 0 from the mapper.
      credUsage = folderParams.CredentialsUsage;
      credId = folderParams.CredentialsId;
      defaultCredId = folderParams.DefaultCredId;

      if (credUsage == CredentialsUsage.Assigned)
      {
        return credId;
      }
      if (credUsage == CredentialsUsage.Default ||
        ((credUsage == CredentialsUsage.None) && (defaultCredId > 0)))
      {
        return defaultCredId;
      }
      else if ((credUsage == CredentialsUsage.Inherit) ||
        (folderParams.ParentId > 0) ||
        (folderParams.ParentId == 0 && folderParams.Id > 0))
      {
        //defaults and root cred should not be considered for parent-check since 4.3.1387
        FolderParams parent = GetFolder(folderParams.ParentId);
        // The parent is resolved with the same rules, so an Assigned or Default value anywhere up
        // the chain decides the result.
        return GetCredentialsUsedByHost(parent);
      }

      return 0;
    }

    /// <summary>
    /// Checks if Credentials are used by a Host
    /// </summary>
    /// <param name="itemId">Id of Connection/Folder</param>
    /// <returns>Credentials</returns>
    public int GetCredentialsUsedByHost(int itemId, bool isConnection)
    {
      // Resolves by id. It clears provider state, loads a connection or a folder through
      // GetConnection or GetFolder (cp first), applies the same three rules as the object
      // overloads and hands the parent folder to the FolderParams overload. A missing item gives
      // 0.
      m_DbProvider.ClearAllParameters();
      m_DbProvider.ClearDataSet();

      CredentialsUsage credUsage = CredentialsUsage.None;
      int credId = 0;
      int defaultCredId = 0;
      int parentItemId = -1;

      if (isConnection == true)
      {
        ConnectionParams connParams = GetConnection(itemId, true);
        if (connParams == null)
          return 0;

        credUsage = connParams.SecurityParams.CredentialsUsage;
        credId = connParams.SecurityParams.CredentialsId;
        defaultCredId = connParams.SecurityParams.DefaultCredId;

        // Only the parent id is kept, because inheritance continues through folders from here.
        parentItemId = connParams.ParentId;
      }
      else
      {
        FolderParams folderParams = GetFolder(itemId, true);
        if (folderParams == null)
          return 0;

        credUsage = folderParams.CredentialsUsage;
        credId = folderParams.CredentialsId;
        defaultCredId = folderParams.DefaultCredId;

        parentItemId = folderParams.ParentId;
      }

      if (credUsage == CredentialsUsage.Assigned)
      {
        return credId;
      }
      if (credUsage == CredentialsUsage.Default ||
        ((credUsage == CredentialsUsage.None) && (defaultCredId > 0)))
      {
        //Backward-Compatiblity for old Setting: CredUsage=0 (None) and DefaultCred != 0
        //previous-version set DefaultCredId on INDIVIDUAL-level, now on FOLDER-level but must be consistent
        return defaultCredId;
      }
      else if ((credUsage == CredentialsUsage.Inherit) ||
        (parentItemId > 0) ||
        (parentItemId == 0 && itemId > 0))
      {
        //defaults and root cred should not be considered for parent-check since 4.3.1387
        FolderParams parent = GetFolder(parentItemId);
        return GetCredentialsUsedByHost(parent);
      }

      return 0;
    }
      #endregion

      #region Ohne Konsistenzsicherung

      
      /// <summary>
      /// Clears all Data from the Database.
      /// </summary>
      public void ClearAll()
      {
        // Runs jalraLiaClearAll with no offline check. cp is not cleared here, so cached items
        // remain until ClearCache is called. SQLDatabaseRestore runs the same procedure inside its
        // transaction.
        m_DbProvider.SetCommand("jalraLiaClearAll");
        m_DbProvider.ExecuteNonQuery();
      }


    
    /// <summary>
    /// Get the Count of the number of objects of the specified type.
    /// </summary>
    /// <param name="type">The Type of objects that need a count e.g. "Folder" or "Connection"</param>
    /// <returns>Number of Objects e.g. "3" if 3 Folders exists</returns>
    public int GetNumberOfObjects(string type)
    {
      // @Type is passed as given, up to 32 characters. The count is user-scoped through @UserN.
      m_DbProvider.SetCommand("jalraLiaGetNumberOfObjects");

      m_DbProvider.AddParameter("@Type", DbType.String, 32, type);
      m_DbProvider.AddParameter("@UserN", DbType.String, 255, m_UserFullName);
      m_DbProvider.AddParameter("@Count", DbType.Int32, 4, null, ParameterDirection.Output);
      m_DbProvider.ExecuteNonQuery();

      // Returns 0 when @Count comes back DBNull.
      if (m_DbProvider.GetOutputParameter("@Count") != DBNull.Value)
      {
        return Convert.ToInt32(m_DbProvider.GetOutputParameter("@Count"));
      }

      return 0;
    }
    #region Backup/Restore

    /// <summary>
    /// Backs-up the database to a single xml file.
    /// 
    /// The backup encompasses all the database-tables and their
    /// data en total.
    /// </summary>       
    /// <param name="fileName">file to backup database to</param>
    /// <returns>SPResult.Ok or error</returns>
    public SPResult SQLDatabaseBackup(string fileName)
    {
      // Opens its own connection level, so the backup works inside or outside a caller's
      // OpenConnection. currTable, currName and rowIndex only track progress for the error
      // message.
      SPResult retVal = SPResult.Ok;

      OpenConnection();

      string currName = string.Empty;
      string currTable = string.Empty;
      int rowIndex = 0;

      try
      {
        m_DbProvider.SetCommand("jalraLiaBackupGetTables");
        // Each result table becomes one Table element named after the DataTable's name.
        // SQLDatabaseRestore maps those names back to restore procedures, so the order of result
        // sets must stay as the restore expects.
        DataSet ds = m_DbProvider.ExecuteDataSet();

        XmlDocument xmlDok = new XmlDocument();
        xmlDok.AppendChild(xmlDok.CreateXmlDeclaration("1.0", "utf-16", null));

        // The root element name and its Version attribute are what SQLDatabaseRestore checks
        // before restoring anything.
        XmlElement xmlRoot = xmlDok.CreateElement("vRDSQLBackup");
        XmlAttribute xmlRootVerAttr = xmlDok.CreateAttribute("Version");
        xmlRootVerAttr.Value = "7.1";
        xmlRoot.Attributes.Append(xmlRootVerAttr);

        xmlDok.AppendChild(xmlRoot);

        foreach (DataTable dt in ds.Tables)
        {
          currTable = dt.TableName;

          // One Table element per result set, holding one Record element per row and one child
          // element per column.
          XmlElement xmlElemTable = xmlDok.CreateElement("Table");

          XmlAttribute xmlAttrTable = xmlDok.CreateAttribute("Name");
          xmlAttrTable.Value = dt.TableName;
          xmlElemTable.Attributes.Append(xmlAttrTable);

          xmlRoot.AppendChild(xmlElemTable);

          // Reset for each table, so the error message gives the 1-based row within the failing
          // table.
          rowIndex = 0;
          foreach (DataRow dr in dt.Rows)
          {
            rowIndex++;

            XmlElement xmlRec = xmlDok.CreateElement("Record");
            xmlElemTable.AppendChild(xmlRec);

            foreach (DataColumn col in dt.Columns)
            {
              currName = col.ColumnName;

              // Column names become element names. Restore turns each element name into a
              // parameter name by putting '@' in front, so column and parameter names must match.
              XmlElement xmlElem = xmlDok.CreateElement(col.ColumnName);

              XmlText xmlElemValue = null;

              XmlAttribute xmlAttr = xmlDok.CreateAttribute("type");

              // Each value is typed by its runtime .NET type. The type attribute written next to
              // it tells restore which DbType to send.
              object dataValue = dr[col];

              if (dataValue is string)
              {
                xmlElemValue = xmlDok.CreateTextNode((string)(dataValue));
                xmlAttr.Value = "string";
              }
              else if (dataValue is int)
              {
                // XmlConvert produces culture-independent text (true becomes "true"), and restore
                // parses it back with XmlConvert.
                xmlElemValue = xmlDok.CreateTextNode(XmlConvert.ToString((int)(dataValue)));
                xmlAttr.Value = "int";
              }
              else if (dataValue is bool)
              {
                xmlElemValue = xmlDok.CreateTextNode(XmlConvert.ToString((bool)(dataValue)));
                xmlAttr.Value = "bool";
              }
              else if (dataValue is DateTime)
              {
                // DateTime values are written in local mode, and restore reads them back in local
                // mode.
                xmlElemValue = xmlDok.CreateTextNode(XmlConvert.ToString((DateTime)dataValue, XmlDateTimeSerializationMode.Local));
                xmlAttr.Value = "DateTime";
              }
              else if (dataValue is byte[])
              {
                // Binary values are XML-serialized as a byte array first, and that XML is then
                // Base64-encoded. The stored text is Base64 of a small XML document, not of the
                // raw bytes, and restore undoes both steps.
                MemoryStream ms = null;
                try
                {
                  ms = new MemoryStream();
                  XmlSerializer bytSer = new XmlSerializer(typeof(byte[]));
                  bytSer.Serialize(ms, dataValue);

                  xmlElemValue = xmlDok.CreateTextNode(Convert.ToBase64String(ms.ToArray()));
                  xmlAttr.Value = "Image";
                }
                finally
                {
                  if (ms != null)
                  {
                    ms.Close();
                  }
                }
              }
              else
              {
                // Any other runtime type, DBNull included, aborts the whole backup. The catch then
                // reports the table, column and row reached.
                throw new ArgumentException();
              }

              xmlElem.Attributes.Append(xmlAttr);
              xmlElem.AppendChild(xmlElemValue);

              xmlRec.AppendChild(xmlElem);
            }
          }
        }

        // The finished document is written encrypted to fileName, and the SPResult of that step
        // becomes the method's result.
        retVal = CryptoHelper.EncryptWithPassword(xmlDok, fileName);
      }
      catch (Exception ex)
      {
        // Example tail of the message: "Details: LastTable=Table1, LastCol=Port, RowIndex=3" for a
        // failure in the third row of that table.
        MessageHandler.ShowMessage(Resources.MessageBox_Backup_Error + "\r\nDetails: LastTable=" + currTable + ", LastCol=" + currName + ", RowIndex=" + rowIndex.ToString(), MessageTypes.Error, ex, true, true);
        retVal = SPResult.Fail;
      }

      // Reached after both success and failure, so the connection level opened above is always
      // released.
      CloseConnection();

      return retVal;
    }

    /// <summary>
    /// Appends an element named elemname with a type attribute and a text value under parent. This
    /// is the same element shape the backup writes for one column.
    /// </summary>
    private void AddNewelem(XmlDocument xmlDoc, XmlNode parent, string elemname, string type, string text)
    {
      XmlElement newelem = xmlDoc.CreateElement(elemname);

      XmlAttribute xmlAttr = xmlDoc.CreateAttribute("type");
      xmlAttr.Value = type;
      newelem.Attributes.Append(xmlAttr);

      newelem.AppendChild(xmlDoc.CreateTextNode(text));

      parent.AppendChild(newelem);
    }

    /// <summary>
    /// Adds default-valued elements for a fixed set of connection columns to one backup record. The
    /// values come from a fresh ConnectionParams or are fixed zeros, false and empty strings.
    /// </summary>
    private void UpgradeConnRec(XmlDocument xmlDoc, XmlNode currRec)
    {
      ConnectionParams connDefault = new ConnectionParams();

      AddNewelem(xmlDoc, currRec, "VNCProxyType", "int", XmlConvert.ToString((int)connDefault.VNCParams.ProxyType));
      AddNewelem(xmlDoc, currRec, "VNCProxyPort", "int", XmlConvert.ToString(connDefault.VNCParams.ProxyPort));
      AddNewelem(xmlDoc, currRec, "VNCProxyIP", "string", connDefault.VNCParams.ProxyIP);
      AddNewelem(xmlDoc, currRec, "VNCProxyCredId", "int", XmlConvert.ToString(connDefault.VNCParams.ProxyCredentialsId));
      AddNewelem(xmlDoc, currRec, "VNCDSMKeyStorage", "int", XmlConvert.ToString((int)connDefault.VNCParams.DSMKeyStorage));
      AddNewelem(xmlDoc, currRec, "VNCDSMKeyPath", "string", connDefault.VNCParams.DSMKeyPath);
      AddNewelem(xmlDoc, currRec, "VNCDSMKeyHex", "string", connDefault.VNCParams.DSMKeyHex);
      AddNewelem(xmlDoc, currRec, "FontSmoothing", "bool", XmlConvert.ToString(connDefault.RDPParams.EnableFontSmoothing));
      AddNewelem(xmlDoc, currRec, "IconId", "string", string.Empty);
      AddNewelem(xmlDoc, currRec, "PreExtAppId", "int", XmlConvert.ToString(0));
      AddNewelem(xmlDoc, currRec, "PostExtAppId", "int", XmlConvert.ToString(0));
      AddNewelem(xmlDoc, currRec, "UseStartProgram", "bool", XmlConvert.ToString(false));
      AddNewelem(xmlDoc, currRec, "StartProgram", "string", string.Empty);
      AddNewelem(xmlDoc, currRec, "WorkDir", "string", string.Empty);
      AddNewelem(xmlDoc, currRec, "ExtAppId", "int", XmlConvert.ToString(0));
      AddNewelem(xmlDoc, currRec, "ExtAppPort", "int", XmlConvert.ToString(0));
    }

    /// <summary>
    /// Restores all the Data from the database does not check the consitency of the Parent-Child
    /// Relationship.
    /// </summary>
    /// <param name="fileName">The name where the Data was backupped to</param>
    /// <returns>true if the restore was succesfull</returns>
    public SPResult SQLDatabaseRestore(string fileName)
    {
      // currName and currTable record the XML table and the procedure reached, for the error
      // message.
      SPResult retVal = SPResult.Ok;
      string currName = string.Empty;
      string currTable = string.Empty;

      try
      {
        XmlDocument xmlDok = new XmlDocument();
        // With no XmlResolver, the document is loaded without resolving external resources.
        xmlDok.XmlResolver = null;

        // Decryption with the password fills xmlDok. Any result other than Ok is returned as is,
        // before a connection is opened.
        retVal = CryptoHelper.DecryptWithPassword(fileName, xmlDok);
        if (retVal != SPResult.Ok)
        {
          return retVal;
        }

        // The root element must be vRDSQLBackup, or Fail_FileFormat is returned.
        if (xmlDok.SelectSingleNode("vRDSQLBackup") == null)
        {
          return SPResult.Fail_FileFormat;
        }
        // Its Version attribute must equal the value the backup writes, or Fail_WrongVersion is
        // returned.
        if (xmlDok.SelectSingleNode("vRDSQLBackup[@Version='7.1']") == null)
        {
          return SPResult.Fail_WrongVersion;
        }

        // Opened only after the file checks, so the early returns above need no CloseConnection.
        OpenConnection();

        // The wipe and all inserts share one serializable transaction. If any record fails, the
        // catch rolls back everything, including jalraLiaClearAll, and the old data stays in place.
        m_DbProvider.BeginTransaction(IsolationLevel.Serializable);

        m_DbProvider.SetCommand("jalraLiaClearAll");
        m_DbProvider.ExecuteNonQuery();

        // Maps each Id from the index table ("Table") in the file to the id the database assigns
        // when that record is inserted again. The id columns of other tables listed below are
        // translated through it, and ids missing from the map pass through unchanged.
        Dictionary<int,int> idMap = new Dictionary<int, int>();

        XmlNodeList xmlTables = xmlDok.DocumentElement.SelectNodes("Table");
        foreach (XmlNode xmlTable in xmlTables)
        {
          currName = xmlTable.Attributes["Name"].Value;
          currTable = string.Empty;

          // The backup writes the result sets of jalraLiaBackupGetTables under the names ADO.NET gives
          // unnamed tables: "Table", "Table1", "Table2" and so on. These names map back to the
          // restore procedure by position. A name not listed here leaves currTable empty, and
          // SetCommand gets an empty name for that table's records.
          if (currName == "Table")
          {
            currTable = "jalraLiaRestoreSetIndexTableTable";
          }
          else if (currName == "Table1")
          {
            currTable = "jalraLiaRestoreSetConnectionTable";
          }
          else if (currName == "Table2")
          {
            currTable = "jalraLiaRestoreSetCredentialTable";
          }
          else if (currName == "Table3")
          {
            currTable = "jalraLiaRestoreSetFolderTable";
          }
          else if (currName == "Table4")
          {
            currTable = "jalraLiaRestoreSetCredPlaceTable";
          }
          else if (currName == "Table5")
          {
            currTable = "jalraLiaRestoreSetHistoryTable";
          }
          else if (currName == "Table6")
          {
            currTable = "jalraLiaRestoreSetExternalApplicationTable";
          }
          else if (currName == "Table7")
          {
            currTable = "jalraLiaRestoreSetLogbookTable";
          }
          else if (currName == "Table8")
          {
            currTable = "jalraLiaRestoreConfigTable";
          }
          else if (currName == "Table9")
          {
            currTable = "jalraLiaRestoreFilesTable";
          }

          // Each Record is one procedure call, and each child element becomes one parameter.
          XmlNodeList xmlRecords = xmlTable.SelectNodes("Record");
          foreach (XmlNode xmlRecord in xmlRecords)
          {
            // Parameters from the previous record are cleared before each call.
            m_DbProvider.ClearAllParameters();
            m_DbProvider.SetCommand(currTable);
            int itemId = 0;

            // Elements are added as parameters in file order. A type attribute other than the five
            // handled kinds adds no parameter.
            foreach (XmlNode xmlElem in xmlRecord.ChildNodes)
            {
              string xmlType = xmlElem.Attributes["type"].Value;
              XmlNode xmlText = xmlElem.SelectSingleNode("text()");
              // An element with no text node is treated as an empty string, which only works for
              // the string type. XmlConvert rejects an empty value for int, bool and DateTime.
              string xmlValue = (xmlText != null) ? xmlText.Value : "";

              if (xmlType == "string")
              {
                if (xmlElem.Name != "ConfigValue")
                {
                  // The string size is the value's own length, so an empty string goes with size
                  // 0. ConfigValue uses the large-text path instead.
                  m_DbProvider.AddParameter("@" + xmlElem.Name, DbType.String, xmlValue.Length, xmlValue);
                }
                else
                {
                  m_DbProvider.AddParameterLargeText("@ConfigValue", xmlValue);
                }
              }
              else if (xmlType == "int")
              {
                int intValue = XmlConvert.ToInt32(xmlValue);
                // In the index table the Id is not sent. It is kept in itemId and replaced by an
                // output @NewItemID that the procedure fills.
                if ((currName == "Table") && (xmlElem.Name == "Id"))
                {
                  itemId = intValue;

                  m_DbProvider.AddParameter("@NewItemID", DbType.Int32, 4, null, ParameterDirection.Output);
                }
                else
                {
                  // Columns holding index-table ids are translated through idMap: Id in tables 1,
                  // 2, 3, 4 and 6, HostId and CredId in 4, DefaultCredId in 1 and 3, TSGCredId,
                  // VNCProxyCredId and the three external application ids in 1, and ServerId in 7.
                  // Translation only works for ids already mapped, so "Table" records must come
                  // before these in the file. Example: old Id 15 reinserted as 230 makes each such
                  // column holding 15 send 230.
                  if ((((currName == "Table1") || (currName == "Table2") || (currName == "Table3") || (currName == "Table4") || (currName == "Table6")) && (xmlElem.Name == "Id")) ||
                      ((currName == "Table4") && ((xmlElem.Name == "HostId") || (xmlElem.Name == "CredId"))) ||
                      (((currName == "Table1") || (currName == "Table3")) && (xmlElem.Name == "DefaultCredId")) ||
                      ((currName == "Table1") && ((xmlElem.Name == "TSGCredId") || (xmlElem.Name == "VNCProxyCredId"))) ||
                      ((currName == "Table7") && (xmlElem.Name == "ServerId")) ||
                      (((currName == "Table1")) && ((xmlElem.Name == "ExtAppId") || (xmlElem.Name == "PreExtAppId") || (xmlElem.Name == "PostExtAppId"))))
                  {
                    if (idMap.ContainsKey(intValue))
                    {
                      intValue = idMap[intValue];
                    }
                  }
                  m_DbProvider.AddParameter("@" + xmlElem.Name, DbType.Int32, 4, intValue);
                }
              }
              else if (xmlType == "bool")
              {
                bool boolValue = XmlConvert.ToBoolean(xmlValue);
                m_DbProvider.AddParameter("@" + xmlElem.Name, DbType.Boolean, 1, boolValue);
              }
              else if (xmlType == "DateTime")
              {
                // Parsed in local mode to match how the backup wrote it.
                DateTime dateValue = XmlConvert.ToDateTime(xmlValue, XmlDateTimeSerializationMode.Local);
                m_DbProvider.AddParameter("@" + xmlElem.Name, DbType.DateTime, 8, dateValue);
              }
              else if (xmlType == "Image")
              {
                MemoryStream ms = null;
                byte[] imgValue = null;
                try
                {
                  // Reverses the backup's two steps: Base64 decode, then XML-deserialize to
                  // byte[].
                  ms = new MemoryStream(Convert.FromBase64String(xmlValue));

                  XmlSerializer bytSer = new XmlSerializer(typeof(byte[]));
                  imgValue = (byte[])bytSer.Deserialize(ms);
                }
                finally
                {
                  if (ms != null)
                  {
                    ms.Close();
                  }
                }

                // The parameter size is the length of the restored byte array.
                m_DbProvider.AddParameter("@" + xmlElem.Name, DbType.Binary, imgValue.Length, imgValue);
              }
            }

            // Each record is executed inside the transaction. A failure jumps to the rollback in
            // the catch.
            m_DbProvider.ExecuteNonQuery();

            // Only index-table records set itemId, so only they add to idMap. An old Id of 0 is
            // never mapped, and a duplicate old Id makes Dictionary.Add throw, which rolls back
            // the whole restore.
            if ((itemId != 0) && (m_DbProvider.GetOutputParameter("@NewItemID") != DBNull.Value))
            {
              int newitemId = Convert.ToInt32(m_DbProvider.GetOutputParameter("@NewItemID"));

              idMap.Add(itemId, newitemId);
            }
          }
        }

        // Second pass over the index records. With every new id known, each record's parent is
        // rewritten from its old id to its new one. Parents missing from the map, such as 0, keep
        // their value.
        XmlNode root = xmlDok.DocumentElement.SelectSingleNode("Table[@Name='Table']");
        XmlNodeList roots = root.SelectNodes("Record");

        foreach (XmlNode curRoot in roots)
        {
          m_DbProvider.ClearAllParameters();
          m_DbProvider.SetCommand("jalraLiaRestoreAdjustIndexTableTable");

          int itemId = XmlConvert.ToInt32(curRoot["Id"].SelectSingleNode("text()").Value);
          // idMap[itemId] throws KeyNotFoundException for a record that got no new id (old Id 0 or
          // a DBNull output), and that rolls back the restore.
          m_DbProvider.AddParameter("@Id", DbType.Int32, 4, idMap[itemId]);

          int parentId = XmlConvert.ToInt32(curRoot["ParentItemId"].SelectSingleNode("text()").Value);
          m_DbProvider.AddParameter("@ParentItemId", DbType.Int32, 4, idMap.ContainsKey(parentId) ? idMap[parentId] : parentId);

          m_DbProvider.ExecuteNonQuery();
        }

        // Commits the wipe, the inserts and the parent adjustments together.
        m_DbProvider.CommitTransaction();
      }
      catch (Exception ex)
      {
        // Undoes the clear and every insert. The message then names the XML table and the
        // procedure reached.
        m_DbProvider.RollbackTransaction();

        MessageHandler.ShowMessage(Resources.MessageBox_Restore_Error + "\r\nDetails: CurrTable: " + currName + ", CurrStoredProc: " + currTable, MessageTypes.Error, ex, true, true);
        retVal = SPResult.Fail;
      }

      // Reached on success and on failure. The early returns above all happen before
      // OpenConnection.
      CloseConnection();

      return retVal;
    }


    #endregion

    /// <summary>
    /// Upgrade old connections to new connections
    /// </summary>
    public static void UpgradeConnections()
    {
      // Static, so m_DbProvider and m_ConnCount are not available. It takes its own provider,
      // sends the values of a fresh ConnectionParams to jalraLiaUpgradeConnections and closes the
      // provider at the end.
      ConnectionParams connDefault = new ConnectionParams();

      IDbProvider dbProvider = GetDbProvider.GetProvider();

      dbProvider.SetCommand("jalraLiaUpgradeConnections");

      dbProvider.AddParameter("@DefaultProtocol", DbType.Int32, 4, connDefault.GeneralParams.DefaultProtocol);
      dbProvider.AddParameter("@DefaultCredId", DbType.Int32, 4, connDefault.SecurityParams.DefaultCredId);
      dbProvider.AddParameter("@SmartSizing", DbType.Boolean, 1, connDefault.RDPParams.SmartSizing);
      dbProvider.AddParameter("@TSGUsageMethod", DbType.Int32, 4, connDefault.RDPAdvancedParams.TSGUsageMethod);
      dbProvider.AddParameter("@TSGServerName", DbType.String, 255, connDefault.RDPAdvancedParams.TSGServerName);
      dbProvider.AddParameter("@TSGBypass", DbType.Boolean, 1, connDefault.RDPAdvancedParams.TSGBypass);
      dbProvider.AddParameter("@AuthenticationLevel", DbType.Int32, 4, connDefault.RDPAdvancedParams.AuthenticationLevel);
      dbProvider.AddParameter("@ICAPort", DbType.String, 10, connDefault.ICAParams.Port);
      dbProvider.AddParameter("@ICAEncryption", DbType.Int32, 4, connDefault.ICAParams.Encryption);
      dbProvider.AddParameter("@ICALocalDrives", DbType.Boolean, 1, connDefault.ICAParams.LocalDrives);
      dbProvider.AddParameter("@ICAPrinter", DbType.Boolean, 1, connDefault.ICAParams.Printer);
      dbProvider.AddParameter("@ICALPTPort", DbType.Boolean, 1, connDefault.ICAParams.LPTPort);
      dbProvider.AddParameter("@ICACOMPort", DbType.Boolean, 1, connDefault.ICAParams.COMPort);
      dbProvider.AddParameter("@ICACompression", DbType.Boolean, 1, connDefault.ICAParams.Compression);
      dbProvider.AddParameter("@ICABitmapCaching", DbType.Boolean, 1, connDefault.ICAParams.BitmapCaching);
      dbProvider.AddParameter("@ICAQueue", DbType.Boolean, 1, connDefault.ICAParams.Queue);
      dbProvider.AddParameter("@ICASessionReliability", DbType.Boolean, 1, connDefault.ICAParams.SessionReliability);
      dbProvider.AddParameter("@ICARemoteAudio", DbType.Int32, 4, connDefault.ICAParams.RemoteAudio);
      dbProvider.AddParameter("@ICAColorDepth", DbType.Int32, 4, connDefault.ICAParams.ColorDepth);
      dbProvider.AddParameter("@VNCPort", DbType.String, 10, connDefault.VNCParams.Port);
      dbProvider.AddParameter("@VNCAuthentication", DbType.Int32, 4, connDefault.VNCParams.Authentication);
      dbProvider.AddParameter("@VNCEncoding", DbType.Int32, 4, connDefault.VNCParams.Encoding);
      dbProvider.AddParameter("@VNCCopyRect", DbType.Boolean, 1, connDefault.VNCParams.CopyRect);
      dbProvider.AddParameter("@VNCSharedConnection", DbType.Boolean, 1, connDefault.VNCParams.SharedConnection);
      dbProvider.AddParameter("@VNCViewOnly", DbType.Boolean, 1, connDefault.VNCParams.ViewOnly);
      dbProvider.AddParameter("@VNCCursor", DbType.Int32, 4, connDefault.VNCParams.Cursor);
      dbProvider.AddParameter("@VNCCursorShape", DbType.Int32, 4, connDefault.VNCParams.CursorShape);
      dbProvider.AddParameter("@VNCAutoSizeMode", DbType.Int32, 4, connDefault.VNCParams.AutoSizeMode);
      dbProvider.AddParameter("@VNCCustomCompression", DbType.Boolean, 1, connDefault.VNCParams.CustomCompression);
      dbProvider.AddParameter("@VNCCustomCompressionValue", DbType.Int32, 4, connDefault.VNCParams.CustomCompressionValue);
      dbProvider.AddParameter("@VNCJPEGCompression", DbType.Boolean, 1, connDefault.VNCParams.JPEGCompression);
      dbProvider.AddParameter("@VNCJPEGCompressionValue", DbType.Int32, 4, connDefault.VNCParams.JPEGCompressionValue);
      dbProvider.AddParameter("@VNCEnable8BitColor", DbType.Boolean, 1, connDefault.VNCParams.Enable8BitColor);
      dbProvider.AddParameter("@VNCEmulate3Button", DbType.Boolean, 1, connDefault.VNCParams.Emulate3Button);
      dbProvider.AddParameter("@VNCSwapButtons", DbType.Boolean, 1, connDefault.VNCParams.SwapButtons);
      dbProvider.AddParameter("@VNCClipboard", DbType.Boolean, 1, connDefault.VNCParams.Clipboard);
      dbProvider.AddParameter("@SSHPuTTYSession", DbType.String, 255, connDefault.SSHParams.PuTTYSession);
      dbProvider.AddParameter("@SSHPort", DbType.String, 10, connDefault.SSHParams.Port);
      dbProvider.AddParameter("@SSHCompression", DbType.Boolean, 1, connDefault.SSHParams.Compression);
      dbProvider.AddParameter("@TelnetPuTTYSession", DbType.String, 255, connDefault.TelnetParams.PuTTYSession);
      dbProvider.AddParameter("@TelnetPort", DbType.String, 10, connDefault.TelnetParams.Port);
      // An empty @OwnerName is sent, the same value the Add methods use for rows that are not
      // private.
      dbProvider.AddParameter("@OwnerName", DbType.String, 255, "");
      dbProvider.ExecuteNonQuery();

      dbProvider.CloseConnection();
    }


    #endregion

    #region Public Methods
    /// <summary>
    /// Saves a Server-Log entry.
    /// </summary>
    /// <param name="serverId">Id of Server</param>
    /// <param name="logId">Id of Log</param>
    /// <param name="username">Logged-on Username</param>
    /// <param name="details">Action performed</param>
    public void SaveServerLogEntry(int serverId, int logId, string username, string details)
    {
      // Uses its own provider from GetDbProvider, independent of OpenConnection and m_ConnCount,
      // and closes it after the call. In offline mode it returns first.
      if (GetXmlConfiguration.OfflineMode == true)
      {
        return;
      }

      IDbProvider dbProvider = GetDbProvider.GetProvider();
      dbProvider.SetCommand("jalraLiaSaveServerLogEntry");
      dbProvider.AddParameter("@ServerId", DbType.Int32, 4, serverId);
      dbProvider.AddParameter("@LogId", DbType.Int32, 4, logId);
      dbProvider.AddParameter("@Username", DbType.String, 100, username);
      dbProvider.AddParameter("@Details", DbType.String, 500, details);

      dbProvider.ExecuteNonQuery();
      dbProvider.CloseConnection();
    }

    /// <summary>
    /// Deletes Server-Log Entry for Server-Id and Log-Id.
    /// </summary>
    /// <param name="serverId">Id of Server</param>
    /// <param name="logId">Id of Entry</param>
    public void DeleteServerLog(int serverId, int logId)
    {
      if (GetXmlConfiguration.OfflineMode == true)
      {
        return;
      }

      // Separate provider again, opened and closed around this single delete.
      IDbProvider dbProvider = GetDbProvider.GetProvider();
      dbProvider.SetCommand("jalraLiaDeleteServerLog");
      dbProvider.AddParameter("@ServerId", DbType.Int32, 4, serverId);
      dbProvider.AddParameter("@LogId", DbType.Int32, 4, logId);

      dbProvider.ExecuteNonQuery();
      dbProvider.CloseConnection();
    }

    /// <summary>
    /// Retrieves all Server-Log entries for the Server with the specified id. 
    /// </summary>
    /// <param name="serverId">Id of Server</param>
    public List<ServerLogData> GetServerLogEntries(int serverId)
    {
      // No offline check. A separate provider reads the entries row by row, and ServerId is set
      // from the argument instead of from the row.
      List<ServerLogData> logEntries = new List<ServerLogData>();

      IDbProvider dbProvider = GetDbProvider.GetProvider();
      dbProvider.SetCommand("jalraLiaGetServerLogEntries");
      dbProvider.AddParameter("@ServerId", DbType.Int32, 4, serverId);

      dbProvider.ExecuteReader();

      // Each row read from the reader becomes one ServerLogData entry.
      while (dbProvider.ReadNextRow() == true)
      {
        ServerLogData data = new ServerLogData();
        data.ServerId = serverId;
        data.ServerLogDate = dbProvider.GetDateTimeFromReader("LogDateTime");
        data.Username = dbProvider.GetStringFromReader("Username");
        data.Details = dbProvider.GetStringFromReader("Details");
        data.LogId = dbProvider.GetInt32FromReader("LogId");
        logEntries.Add(data);
      }

      // Closes this method's own provider after the reader loop. m_DbProvider is not affected.
      dbProvider.CloseConnection();

      return logEntries;
    }
    #endregion

    #region ExternalApplications
    /// <summary>
    /// Maps an external application row. ParentItemId and Sorted are read only when present, while
    /// OrderNum is read with no column check, unlike in the credential and folder mappers.
    /// </summary>
    private ExternalAppParams ReadExAppFromProvider(DataRow dr)
    {
      ExternalAppParams exAppParams = new ExternalAppParams();
      exAppParams.Id = Helper.GetIntFromDataRow(dr, "Id");

      if (dr.Table.Columns.Contains("ParentItemId"))
      {
        exAppParams.ParentId = Helper.GetIntFromDataRow(dr, "ParentItemId");
      }

      exAppParams.DisplayName = Helper.GetStringFromDataRow(dr, "DisplayName");
      exAppParams.FileName = Helper.GetStringFromDataRow(dr, "FileName");
      exAppParams.Arguments = Helper.GetStringFromDataRow(dr, "Arguments");
      exAppParams.ImageId = Helper.GetStringFromDataRow(dr, "ImageId");
      exAppParams.WaitForExit = Helper.GetBooleanFromDataRow(dr, "WaitForExit");
      exAppParams.TryToIntegrate = Helper.GetBooleanFromDataRow(dr, "TryToIntegrate");
      exAppParams.UseShellExecute = Helper.GetBooleanFromDataRow(dr, "UseShellExecute");
      exAppParams.MaximumWaitIntegrate = Helper.GetIntFromDataRow(dr, "MaximumWaitIntegrate");
      exAppParams.MinimumWaitIntegrate = Helper.GetIntFromDataRow(dr, "MinimumWaitIntegrate");
      exAppParams.MaximumWaitExit = Helper.GetIntFromDataRow(dr, "MaximumWaitExit");
      exAppParams.WorkDir = Helper.GetStringFromDataRow(dr, "WorkDir");
      exAppParams.OrderNum = Helper.GetIntFromDataRow(dr, "OrderNum");

      if (dr.Table.Columns.Contains("Sorted"))
      {
        exAppParams.SortAlpha = Helper.GetBooleanFromDataRow(dr, "Sorted");
      }

      return exAppParams;
    }

    /// <summary>
    /// Gets External Application.
    /// </summary>
    /// <param name="itemId">Id of External Application</param>
    /// <returns>External Application</returns>
    public ExternalAppParams GetExternalApplication(int itemId)
    {
      try
      {
        // A cache hit returns without touching the database.
        ExternalAppParams exAppParams = cp.GetExternalAppFromCache(itemId);
        if (exAppParams != null)
        {
          return exAppParams;
        }

        m_DbProvider.SetCommand("jalraLiaGetExternalApplication");

        m_DbProvider.AddParameter("@Id", DbType.Int32, 4, itemId);
        DataSet ds = m_DbProvider.ExecuteDataSet();

        // First row only. An empty result throws, and the catch shows a message and returns null.
        exAppParams = ReadExAppFromProvider(ds.Tables[0].Rows[0]);

        // Only database results are cached here.
        cp.SetExternalAppInCache(exAppParams);

        return exAppParams;
      }
      catch (Exception ex)
      {
        MessageHandler.ShowMessage(string.Format(Resources.MessageBox_ExAppNotFound_Error, itemId), MessageTypes.Error, ex, true, true);
        return null;
      }
    }
    #endregion

    #region Icons
    /// <summary>
    /// Gets the custom Icons as a List of IconParams.
    /// </summary>
    /// <returns>List of IconParams</returns>
    public List<IconParams> GetIcons()
    {
      // Builds the list only when cp has no icons. The list built here is returned but not stored
      // in cp, so the preference is decoded again on each call until SetIcons or LoadOfflineData
      // fills cp.CachedIcons.
      if (cp.CachedIcons == null)
      {
        List<IconParams> icons = null;

        MemoryStream ms = null;

        try
        {
          //build settings as List of IconParams from Configuration-String
          string strIcons = GetPreferences.GetValueAsString(PreferencesTypes.Application_CustomIcons);

          // No icon preference gives a new empty list.
          if (string.IsNullOrEmpty(strIcons))
          {
            return new List<IconParams>();
          }

          // The preference holds Base64 of an XML-serialized List<IconParams>, the same encoding
          // SetIcons writes.
          ms = new MemoryStream(Convert.FromBase64String(strIcons));

          XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<IconParams>));
          icons = (List<IconParams>)xmlSerializer.Deserialize(ms);

          //build icons as list out of File-table with associated image for each iconparam
          foreach (IconParams currIconParam in icons)
          {
            // Icons that are not custom keep their image bytes in the files table under their Id.
            // Each is loaded with a fresh provider and the FileData of the first row. A missing
            // file row throws, and the whole call then returns an empty list.
            if (currIconParam.CustomIcon == false)
            {
              DataRow drFile = FilesDb.GetFile(GetDbProvider.GetProvider(), FileTypes.InternalIcon, currIconParam.Id.ToString()).Tables[0].Rows[0];
              currIconParam.BinaryData = (byte[])drFile["FileData"];
              currIconParam.CreateFromPath = false;
            }
          }
        }
        catch (Exception ex)
        {
          MessageHandler.ShowMessage("Error loading icon data", MessageTypes.Error, ex, true);
          return new List<IconParams>();
        }
        finally
        {
          // The memory stream is closed on every path, including the early empty-list returns.
          if (ms != null)
          {
            ms.Close();
          }
        }

        return icons;
      }
      return cp.CachedIcons;
    }

    /// <summary>
    /// Sets the custom icons.
    /// </summary>
    /// <param name="icons">List of IconParams</param>
    public void SetIcons(List<IconParams> icons)
    {
      string strIcons = string.Empty;
      MemoryStream ms = new MemoryStream();
      try
      {
        //save List as XML-Base64 code in Configuration-String
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<IconParams>));
        // If serialization fails, an empty string is stored, which GetIcons reads back as no
        // icons.
        xmlSerializer.Serialize(ms, icons);
        strIcons = Convert.ToBase64String(ms.ToArray());
      }
      catch (Exception)
      {
        strIcons = string.Empty;
      }

      try
      {
        // Saved as a global preference through ConfigDb.
        ConfigDb.SaveConfigurationValue(PreferencesTypes.Application_CustomIcons, strIcons, PreferencesPageTypes.Global);

        //write internal icons into Files-table
        foreach (IconParams currIconParam in icons)
        {
          //is this is an internal icon then write into FilesTable
          if ((currIconParam.CustomIcon == false) && !string.IsNullOrEmpty(currIconParam.Filename))
          {
            FilesDb.SaveFile(GetDbProvider.GetProvider(), FileTypes.InternalIcon, currIconParam.Id.ToString(), currIconParam.BinaryData);
          }
        }
      }
      catch (Exception ex)
      {
        MessageHandler.ShowMessage("Error saving icon data", MessageTypes.Error, ex, true);
      }

      // cp receives the list even when saving failed, so the rest of the session sees the new
      // icons either way.
      cp.CachedIcons = icons;
    }
    #endregion

    public void ClearCache()
    {
      // Clears cp only. The database is untouched.
      cp.ClearCache();
    }

    public void SetSortingInCache(ObjectTypes parentType, int parentId , bool sorted)
    {
      // Touches only cp. When caching is off, nothing happens.
      if (cp.Caching == true)
      {
        cp.SetSorting(parentType, parentId, sorted);
      }
    }

    
    public void InheritTabColor(int parentId, FolderTypes type, string tabColor)
    {
      // Cache-only, as with SetSortingInCache. No database call is made.
      if (cp.Caching == true)
      {
        cp.InheritTabColor(parentId, type, tabColor);
      }
    }



    /// <summary>
    /// Set all credentials
    /// </summary>
    /// <param name="creds">The creds to save</param>
    public void SetAllCredentials(List<CredentialsParams> creds)
    {
      // Only credentials that are not prompted and are private are written. Each goes through
      // SetCredentials, which updates cp and, when online, the database row by cred.Id.
      foreach (CredentialsParams cred in creds)
      {
        if (!cred.PasswordPrompt && cred.Private)
        {
          //The "cred"-parameter was already changed, so no need to query
          SetCredentials(cred.Id, cred);
        }
      }
    }

    #region Login-User Update Functionality

    /// <summary>
    /// Returns false if any returned table's first row has a count C above 0, and true otherwise.
    /// In offline mode it returns false without asking. Example: tables with C values 0 and 2 give
    /// false.
    /// </summary>
    public bool CheckUpdateLoginUser(string userNew, string authDomainNew, string authSidNew, string authUserNew)
    {
      if (GetXmlConfiguration.OfflineMode == true)
      {
        return false;
      }

      IDbProvider dbProvider = GetDbProvider.GetProvider();

      dbProvider.SetCommand("jalraLiaCheckUpdateLoginUser");

      dbProvider.AddParameter("@UserNew", DbType.String, 255, userNew);
      dbProvider.AddParameter("@AuthDomainNew", DbType.String, 100, authDomainNew);
      dbProvider.AddParameter("@AuthSidNew", DbType.String, 100, authSidNew);
      dbProvider.AddParameter("@AuthUserNew", DbType.String, 100, authUserNew);

      DataSet ds = dbProvider.ExecuteDataSet();

      // The provider is closed before the tables are inspected. The DataSet keeps its rows after
      // the connection is closed.
      dbProvider.CloseConnection();

      if (ds.Tables != null)
      {
        foreach (DataTable tab in ds.Tables)
        {
          if (tab.Rows != null)
          {
            int retCount = Convert.ToInt32(tab.Rows[0]["C"]);
            if (retCount > 0)
            {
              return false;
            }
          }
        }
      }
      return true;
    }

    public void UpdateLoginUser(string userNew, string authDomainOld, string authSidOld, string authUserOld, string authDomainNew, string authSidNew, string authUserNew)
    {
      if (GetXmlConfiguration.OfflineMode == true)
      {
        return;
      }
      
      IDbProvider dbProvider = GetDbProvider.GetProvider();

      dbProvider.SetCommand("jalraLiaUpdateLoginUser");

      dbProvider.AddParameter("@UserOld", DbType.String, 255, m_UserFullName);
      dbProvider.AddParameter("@UserNew", DbType.String, 255, userNew);
      dbProvider.AddParameter("@AuthDomainNew", DbType.String, 100, authDomainNew);
      dbProvider.AddParameter("@AuthSidNew", DbType.String, 100, authSidNew);
      dbProvider.AddParameter("@AuthUserNew", DbType.String, 100, authUserNew);
      dbProvider.AddParameter("@AuthDomainOld", DbType.String, 100, authDomainOld);
      dbProvider.AddParameter("@AuthSidOld", DbType.String, 100, authSidOld);
      dbProvider.AddParameter("@AuthUserOld", DbType.String, 100, authUserOld);

      dbProvider.ExecuteNonQuery();
      dbProvider.CloseConnection();
    }
    #endregion

    #region Offline mode
    public void SaveOfflineData()
    {
      // Writes cp's collections, plus the configuration and preference tables, to offlinedata.xml
      // in the user's configuration folder. FileMode.Create replaces any earlier file.
      string filePath = Path.Combine(GetXmlConfiguration.ConfigurationFolderUser, "offlinedata.xml");

      OfflineData data = new OfflineData();
      data.CachedConnections = cp.CachedConnections;
      data.CachedCredentials = cp.CachedCredentials;
      data.CachedExternalApps = cp.CachedExternalApps;
      data.CachedFolders = cp.CachedFolders;
      data.CachedIcons = cp.CachedIcons;
      // The hashtables are turned into lists because XmlSerializer cannot serialize a Hashtable.
      data.CachedConfigKeys = ConfigKeyParams.TransformHashtableToList(GetXmlConfiguration.ConfigValues);
      data.CachedPreferences = ConfigKeyParams.TransformHashtableToList(GetPreferences.ConfigValues);

      FileStream fs = new FileStream(filePath, FileMode.Create);
      StreamWriter stream = new StreamWriter(fs, Encoding.Default);
      try
      {
        XmlSerializer serializer = new XmlSerializer(typeof(OfflineData));
        // Serialization errors are logged as fatal and not rethrown. The file keeps whatever was
        // written before the failure.
        serializer.Serialize(fs, data);
      }
      catch (Exception ex)
      {
        vCCException.LogError(vCCExceptionType.Fatal, ex, vCCExceptionSource.AppData, Resources.Error_Saving_OfflineData, true);
      }
      finally
      {
        // Closing the writer also closes fs, and the second Close on fs then has no further
        // effect.
        if (stream != null)
        {
          stream.Close();
        }
        if (fs != null)
        {
          fs.Close();
        }
      }
    }

    public void LoadOfflineData()
    {
      // Reads the same path that SaveOfflineData writes.
      string filePath = Path.Combine(GetXmlConfiguration.ConfigurationFolderUser, "offlinedata.xml");

      OfflineData data = null;
      FileStream fs = null;
      StreamReader stream = null;
      try
      {
        fs = new FileStream(filePath, FileMode.Open);
        stream = new StreamReader(fs, Encoding.Default);

        XmlSerializer serializer = new XmlSerializer(typeof(OfflineData));
        data = (OfflineData)serializer.Deserialize(fs);

        // Replaces cp's collections with the file's contents.
        cp.CachedConnections = data.CachedConnections;
        cp.CachedCredentials = data.CachedCredentials;
        cp.CachedExternalApps = data.CachedExternalApps;
        cp.CachedFolders = data.CachedFolders;
        cp.CachedIcons = data.CachedIcons;

        // Configuration and preferences are replaced as well, so the values from the file take
        // over from the current ones.
        GetXmlConfiguration.ConfigValues = ConfigKeyParams.TransformListToHashtable(data.CachedConfigKeys);
        GetPreferences.ConfigValues = ConfigKeyParams.TransformListToHashtable(data.CachedPreferences);
        
        //Set flags
        cp.ReadAllSubConnections = true;
        // With every read-all flag set, GetSubConnections, GetSubExternalApps, GetSubFolders and
        // GetSubCredentials answer from cp while cp.Caching is on, except that GetSubCredentials
        // still queries while the password-change switch is set.
        cp.ReadAllSubCredentials = true;
        cp.ReadAllSubExternalApps = true;
        cp.ReadAllSubFoldersApp = true;
        cp.ReadAllSubFoldersConn = true;
        cp.ReadAllSubFoldersCred = true;
      }
      catch (Exception ex)
      {
        // A missing or unreadable file is logged as fatal. cp and the configuration keep whatever
        // was assigned before the failure.
        vCCException.LogError(vCCExceptionType.Fatal, ex, vCCExceptionSource.AppData, Resources.Error_Loading_OfflineData, true);
      }
      finally
      {
        // Closing the reader also closes fs; the second Close then has no further effect.
        if (stream != null)
        {
          stream.Close();
        }
        if (fs != null)
        {
          fs.Close();
        }
      }
    }
    #endregion



    #endregion
  }
}
