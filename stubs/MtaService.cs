// Stand-in for the MTA analytics SDK (MtaService): nothing is sent. Setters keep their values for
// the getters, and each track, report or log call is recorded in Records and logged.
using System;
using System.Collections.Generic;
using UnityEngine;

public class MtaAppMonitor
{
}

public class MtaGameUser
{
}

public class MtaService
{
	// No member of these is called: scripts can only pass values that C# hands them.
	public enum MTAStatReportStrategy
	{
	}

	public enum MTAStatLogLevel
	{
	}

	public const string VERSION = "1.0.0";
	public const int C_SHARP_CRASH = 1;
	public const int C_SHARP_USER_CRASH = 2;

	public static readonly List<string> Records = new List<string>();
	static readonly Dictionary<string, object> settings = new Dictionary<string, object>();
	static string mid;

	static void Set(string name, object value) { settings[name] = value; }

	static string Get(string name)
	{
		object value;
		return settings.TryGetValue(name, out value) ? (string)value : null;
	}

	static void Record(string call, params object[] args)
	{
		string line = call + "(" + string.Join(", ", args) + ")";
		Records.Add(line);
		Debug.Log("MtaService " + line);
	}

	public static bool StartStatServiceWithAppKey(string appKey)
	{
		Set("AppKey", appKey);
		Record("StartStatServiceWithAppKey", appKey);
		return true;
	}

	public static void TrackBeginPage(string pageName) { Record("TrackBeginPage", pageName); }
	public static void TrackEndPage(string pageName) { Record("TrackEndPage", pageName); }
	/// <summary>
	/// Only the count of properties is recorded; the real SDK reports the keys and values with the
	/// event.
	/// </summary>
	public static void TrackCustomKVEvent(string eventId, Dictionary<string, string> properties) { Record("TrackCustomKVEvent", eventId, properties.Count); }
	public static void TrackCustomBeginKVEvent(string eventId, Dictionary<string, string> properties) { Record("TrackCustomBeginKVEvent", eventId, properties.Count); }
	public static void TrackCustomEndKVEvent(string eventId, Dictionary<string, string> properties) { Record("TrackCustomEndKVEvent", eventId, properties.Count); }

	public static void SetAccount(string account, uint accountType) { Set("Account", account); Set("AccountType", accountType); }
	public static void SetDebugEnable(bool enable) { Set("DebugEnable", enable); }
	public static void SetAppKey(string appKey) { Set("AppKey", appKey); }
	public static void SetInstallChannel(string channel) { Set("InstallChannel", channel); }
	public static void SetStatSendStrategy(MTAStatReportStrategy strategy) { Set("StatSendStrategy", strategy); }
	public static void SetAutoExceptionCaught(bool enable) { Set("AutoExceptionCaught", enable); }
	public static void SetCustomUserId(string userId) { Set("CustomUserId", userId); }
	public static void SetEnableSmartReporting(bool enable) { Set("EnableSmartReporting", enable); }
	public static void SetMaxSendRetryCount(int count) { Set("MaxSendRetryCount", count); }
	public static void SetMaxStoreEventCount(int count) { Set("MaxStoreEventCount", count); }
	public static void SetSendPeriodMinutes(int minutes) { Set("SendPeriodMinutes", minutes); }
	public static void SetSessionTimoutMillis(int millis) { Set("SessionTimoutMillis", millis); }
	public static void SetMaxSessionStatReportCount(int count) { Set("MaxSessionStatReportCount", count); }
	public static void SetEnableStatService(bool enable) { Set("EnableStatService", enable); }
	public static void SetMaxBatchReportCount(int count) { Set("MaxBatchReportCount", count); }
	public static void SetMaxParallelTimmingEvents(int count) { Set("MaxParallelTimmingEvents", count); }
	public static void SetMaxReportEventLength(int length) { Set("MaxReportEventLength", length); }
	public static void SetEnableConcurrentProcess(bool enable) { Set("EnableConcurrentProcess", enable); }
	public static void SetMaxDaySessionNumbers(int count) { Set("MaxDaySessionNumbers", count); }

	// No property is configured on a service that is never reached: the default comes back.
	public static string GetCustomProperty(string key) { return null; }
	public static string GetCustomProperty(string key, string defaultValue) { return defaultValue; }

	public static int ReportUserException(string name, string message) { Record("ReportUserException", name, message); return 0; }
	public static int ReportCrash(string name, string message) { Record("ReportCrash", name, message); return 0; }
	public static void setCrashKeyValue(string key, string value) { Record("setCrashKeyValue", key, value); }
	public static void addCrashTrackLog(string log) { Record("addCrashTrackLog", log); }
	public static void printLog(MTAStatLogLevel level, string tag, string message) { Record("printLog", level, tag, message); }
	public static void ReportAppMonitorStat(MtaAppMonitor monitor) { Record("ReportAppMonitorStat", monitor); }
	public static void ReportGameUser(MtaGameUser user) { Record("ReportGameUser", user); }
	public static void TestSpeed() { Record("TestSpeed"); }
	public static void TestSpeed(Dictionary<string, int> domains) { Record("TestSpeed", domains.Count); }
	public static void InitNativeCrashReport(string appKey) { Record("InitNativeCrashReport", appKey); }

	/// <summary>
	/// A random id made once per process, not one tied to the device as the real SDK gives.
	/// </summary>
	public static string GetMid() { return mid ?? (mid = Guid.NewGuid().ToString("N")); }
	public static string GetAppKey() { return Get("AppKey"); }
	public static string GetCustomUserId() { return Get("CustomUserId"); }
	public static string GetInstallChannel() { return Get("InstallChannel"); }
}
