// Part of the stand-ins for the channel SDKs: what they share. Their settings (sdk.ini next to this
// assembly; the environment variable SDK_<KEY> overrides a key), the payment switch that a test may set,
// and the way they answer: a native SDK answers the game by UnitySendMessage(object, method, text),
// which Unity delivers by name on the main thread at the next frame; the stand-ins queue their answers
// for SdkAnswers, which does the same.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class SdkStandIn
{
    // Every payment and purchase of every channel is answered unpaid. A test that wants a paid answer
    // sets this before its own payment call; that payment sets it back to false.
    public static bool NextPaymentPaid { get; set; }

    static Dictionary<string, string> s_Settings;

    internal static string Account
    {
        get { return Setting("account"); }
    }

    internal static string Session
    {
        get { return Setting("session"); }
    }

    internal static string Setting(string key)
    {
        string env = Environment.GetEnvironmentVariable("SDK_" + key.ToUpperInvariant());
        if (!string.IsNullOrEmpty(env))
        {
            return env;
        }
        if (s_Settings == null)
        {
            s_Settings = Read(Path.Combine(AppContext.BaseDirectory, "sdk.ini"));
        }
        string value;
        if (s_Settings.TryGetValue(key, out value))
        {
            return value;
        }
        Debug.LogWarning("SDK stand-in: no setting " + key + " in sdk.ini nor SDK_" + key.ToUpperInvariant());
        return string.Empty;
    }

    static Dictionary<string, string> Read(string path)
    {
        Dictionary<string, string> settings = new Dictionary<string, string>();
        if (!File.Exists(path))
        {
            Debug.LogWarning("SDK stand-in: " + path + " is missing");
            return settings;
        }
        foreach (string line in File.ReadAllLines(path))
        {
            string text = line.Trim();
            int eq = text.IndexOf('=');
            if (text.StartsWith("#") || eq <= 0)
            {
                continue;
            }
            settings[text.Substring(0, eq).Trim()] = text.Substring(eq + 1).Trim();
        }
        return settings;
    }

    // The outcome of a payment: unpaid unless a test has set NextPaymentPaid.
    internal static bool Pay(string channel, string order)
    {
        bool paid = NextPaymentPaid;
        NextPaymentPaid = false;
        Debug.Log("SDK stand-in " + channel + ": payment " + order + (paid ? " paid" : " unpaid"));
        return paid;
    }

    // method(text) on the object named objName, at the next frame; text null calls a method without
    // argument.
    internal static void Answer(string objName, string method, string text)
    {
        SdkAnswers.Queue(objName, method, text);
    }
}
