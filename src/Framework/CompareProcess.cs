/*
 * Runs the version-check step of the hot update: it downloads the server's version list, picks the
 * entry for this client's version type and compares it with the local version. Results go back
 * through HotUpdatePorcessMgr, which receives the chosen server version, the lowest resource
 * version on the list and a message for each outcome. Setting m_shouldbreak together with m_isDone
 * ends the chain early; a differing version sets only m_isDone and leaves the break flag clear.
 */
using Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Compression;
using UnityEngine;
using UnityEngine.Networking;

namespace Framework
{
    public class CompareProcess : IHotUpdateProcess
    {
        class ServerResourceVersions
        {
            public Dictionary<int, GameVersion> versions = new Dictionary<int, GameVersion>();
            public int minResourceVerson;
            /// <summary>
            /// Looks up the exact type and falls back to the entry keyed -1; returns null when
            /// neither exists.
            /// </summary>
            public GameVersion GetVersion(int type)
            {
                GameVersion ver;
                if (versions.TryGetValue(type, out ver))
                {
                    return ver;
                }
                versions.TryGetValue(-1, out ver);
                return ver;
            }

            /// <summary>
            /// Expects decrypted lines of the form "type:version"; lines without exactly one colon
            /// are skipped, and a repeated type throws on Add.
            /// </summary>
            public void Load(string text)
            {
                text = Encryption.DeEncrypConfig(text);
                versions.Clear();
                minResourceVerson = 0;
                string[] lines = text.Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    string line = lines[i];
                    string[] strs = line.Split(':');
                    if (strs.Length == 2)
                    {
                        int type = int.Parse(strs[0].Trim());
                        GameVersion ver = new GameVersion(strs[1].Trim());
                        versions.Add(type, ver);
                        // Zero means no value yet, so the smallest resourceVer wins: entries with
                        // 12 then 9 leave 9.
                        if ((minResourceVerson == 0) || (minResourceVerson > ver.resourceVer))
                        {
                            minResourceVerson = ver.resourceVer;
                        }
                    }
                }

            }
        }

        internal override float GetPercent() { return 0; }

        internal override string GetDescription()
        {
            return "版本校验";
        }

        internal override void Excute()
        {
            Debug.Log("CompareProcess-----------------------");
            m_isDone = false;
            HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.CheckVersion);
            Main.instance.StartCoroutine(Check());
        }

        IEnumerator Check()
        {
            HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.CheckVersion);
            //获取热更服务器的所有版本信息
            ServerResourceVersions serverVersions = new ServerResourceVersions();
            string updateUrl = MuInterface.Instance.GetResUpdateUrl();
            // A missing update URL counts as nothing to update, not as a failure.
            if (string.IsNullOrEmpty(updateUrl))
            {
                HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.NoUpdateRequired);
                m_shouldbreak = true;
                m_isDone = true;
                yield break;
            }
            // With update root U on platform P this requests "UP/ServerVersions.txt", so the root
            // must end with a slash.
            string reqUrl = Global.stringBuilder.Append(updateUrl).Append(Platform.name).Append('/').Append("ServerVersions.txt").ToString();
            if (MuInterface.Instance.IsSDKDevelopApk())
            {//SDK测试服的Version内容是Json格式，而不是这种版本号
                reqUrl = MuInterface.Instance.GetHotUpdateConfigUrl();
                reqUrl = reqUrl.Replace("Version.json", "ServerVersions.txt");
            }
            // The using block disposes the web request on every exit, including the early yield
            // break on error.
            using (UnityWebRequest request = UnityWebRequest.Get(reqUrl))
            {
                yield return request.SendWebRequest();
                if (!string.IsNullOrEmpty(request.error))
                {
                    HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.CheckVersionFailed);
                    m_shouldbreak = true;
                    m_isDone = true;
                    yield break;
                }
                serverVersions.Load(request.downloadHandler.text);
            }

            HotUpdatePorcessMgr.serverVersion = serverVersions.GetVersion(HotUpdatePorcessMgr.serverVersionType);
            HotUpdatePorcessMgr.minResourceVerson = serverVersions.minResourceVerson;
            if (!HotUpdatePorcessMgr.serverVersion.isValid)
            {
                HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.CheckVersionFailed);
                m_shouldbreak = true;
                m_isDone = true;
                yield break;
            }
            Debug.Log("NoUpdateRequired1-----------------" + HotUpdatePorcessMgr.localVersion + "  " + HotUpdatePorcessMgr.serverVersion);
            //服务器资源版本与本地客户端资源版本相同，直接不下载任何资源
            if (HotUpdatePorcessMgr.localVersion == HotUpdatePorcessMgr.serverVersion)
            {
                HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.NoUpdateRequired);
                m_shouldbreak = true;
                m_isDone = true;
                yield break;
            }
            // The versions differ, so the step finishes without setting the break flag.
            m_isDone = true;
            yield break;
        }
    }
}
