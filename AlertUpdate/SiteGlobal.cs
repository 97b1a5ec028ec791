/*
 * Loads the web application's appSettings in a static constructor, which runs once before the
 * first access to any member, and exposes them as static properties for the models. The setters
 * are public, so any code can replace a value for the rest of the process.
 */
using System;
using System.Web.Configuration;

public static class SiteGlobal
{
    public static String MSServer { get; set; }
    public static String Splinter { get; set; }
    public static String AppVersion { get; set; }
    public static String DBSvr { get; set; }
    public static String DBName { get; set; }

    public static String ExcludedMpIDs{ get; set; }

    public static Boolean PerformanceCollectionDisabled { get; set; }
    public static Boolean EventCollectionDisabled { get; set; }
    public static Boolean DeprecatedDisabled { get; set; }

    public static Boolean SCOMAuth { get; set; }

    public static String snowUrl { get; set; }
    public static String snowUsr { get; set; }
    public static String snowPass { get; set; }
    public static String oRefresh { get; set; }
    public static Boolean snowOauth { get; set; }
    public static String oClientID { get; set; }
    public static String oCliSec { get; set; }
    public static String sResolutionState { get; set; }

    static SiteGlobal()
    {
        // String settings that are missing stay null; for example, without MSServer, ScomAlert
        // builds its connection settings with a null server name.
        MSServer = WebConfigurationManager.AppSettings["MSServer"];
        DBSvr    = WebConfigurationManager.AppSettings["DBSvr"];
        DBName = WebConfigurationManager.AppSettings["DBName"];
        Splinter = WebConfigurationManager.AppSettings["splinter"];
        AppVersion = WebConfigurationManager.AppSettings["AppVersion"];
        ExcludedMpIDs = WebConfigurationManager.AppSettings["ExcludedMpIDs"];

        // Convert.ToBoolean returns false for a missing setting but throws on any text other than
        // true or false in any letter case. A throw here surfaces as TypeInitializationException
        // on every later access to SiteGlobal.
        PerformanceCollectionDisabled = Convert.ToBoolean(WebConfigurationManager.AppSettings["PerformanceCollectionDisabled"]);
        EventCollectionDisabled       = Convert.ToBoolean(WebConfigurationManager.AppSettings["EventCollectionDisabled"]);
        DeprecatedDisabled = Convert.ToBoolean(WebConfigurationManager.AppSettings["DeprecatedDisabled"]);

        SCOMAuth = Convert.ToBoolean(WebConfigurationManager.AppSettings["SCOMAuth"]);

        snowUrl = WebConfigurationManager.AppSettings["snowUrl"];
        snowUsr = WebConfigurationManager.AppSettings["snowUsr"];
        snowPass = WebConfigurationManager.AppSettings["snowPass"];
        oRefresh = WebConfigurationManager.AppSettings["oRefresh"];
        snowOauth = Convert.ToBoolean(WebConfigurationManager.AppSettings["snowOauth"]);
        oClientID = WebConfigurationManager.AppSettings["oClientID"];
        oCliSec = WebConfigurationManager.AppSettings["oCliSec"];
        sResolutionState  = WebConfigurationManager.AppSettings["sResolutionState"];
    }
  }
