/*
 * Launcher screen driving a hot update. Open prepares HotUpdatePorcessMgr, stores a finish
 * callback and instantiates the prefab once with the highest sorting order. Start calls
 * ResourceManager.HotUpdate with OnHotUpdateMessage, which turns each message into bar text, a
 * message box or a call to the finish callback. Update pumps HotUpdatePorcessMgr every frame. The
 * finish callback is cleared after its first call, so it fires at most once per Open.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Framework;

public class LauncherUI : MonoBehaviour
{
    private static LauncherUI m_Instance;
    public static LauncherUI instance { get => m_Instance; }
    public RectTransform rectProgress;
    public Text TextProgress;
    public GameObject MessageBox;
    public Text TextMessage;
    public Button ButtonOK;
    public Button ButtonCancel;
    public Text TextOK;
    public Text TextCancel;
    public RawImage rawImage;

    private Action m_OnOK;
    private Action m_OnCancel;
    private Vector2 m_PositionOK;
    private Vector2 m_PositionCancel;
    private Vector2 m_sizeDelta;
    /// <summary>
    /// Static so Open can store it before an instance exists. It is set to null after its first
    /// invocation.
    /// </summary>
    private static Action<bool> m_OnHotUpdateFinish;

    /// <summary>
    /// Size and time at the last speed sample. Together with m_DownloadSpeed they give a speed
    /// figure refreshed about once per second.
    /// </summary>
    private long m_LastDownloadSize;
    private float m_LastDownloadTime;
    private long m_DownloadSpeed;

    /// <summary>
    /// Init and serverVersionType are applied, and the callback replaced, on every call. The prefab
    /// is only instantiated when no instance exists.
    /// </summary>
    public static void Open(int serverVersionType, Action<bool> onHotUpdateFinish)
    {
        HotUpdatePorcessMgr.GetInstance().Init();
        HotUpdatePorcessMgr.serverVersionType = serverVersionType;
        m_OnHotUpdateFinish = onHotUpdateFinish;
        if (m_Instance == null)
        {
            GameObject go = ResourceManager.Instantiate("UI/LauncherUI.prefab", Main.instance.uiRoot,false);
            m_Instance = go.GetComponent<LauncherUI>();
            Canvas cvs = go.GetComponent<Canvas>();
            cvs.overrideSorting = true;
            // 32767 is the largest Int16 value, so this canvas sorts above others that use a lower
            // order.
            cvs.sortingOrder = Int16.MaxValue;

            var request = go.GetComponent<DisposeOnDestroy>().disposable as BaseRequest;
            request.Disconnect(true);
        }
    }

    /// <summary>
    /// Also passed as the OK action when the version check fails, so that button simply removes the
    /// launcher.
    /// </summary>
    public static void Close()
    {
        if (m_Instance)
        {
            Destroy(instance.gameObject);
            m_Instance = null;
        }
    }

    private void Awake()
    {
        ButtonOK.onClick.AddListener(ButtonOKClick);
        ButtonCancel.onClick.AddListener(ButtonCancelClick);
        // Both original button positions are stored. The one-button box can centre OK between
        // them, and the two-button box can put it back.
        m_PositionOK = ButtonOK.GetComponent<RectTransform>().anchoredPosition;
        m_PositionCancel = ButtonCancel.GetComponent<RectTransform>().anchoredPosition;
        if (rectProgress != null)
        {
            m_sizeDelta = rectProgress.sizeDelta;
        }
        gameObject.SetActive(true);
        MessageBox.SetActive(false);
    }

    private void Start()
    {
        InitRawImage();
        HotUpdate();
    }

    private void Update()
    {
        HotUpdatePorcessMgr.GetInstance().Update();
    }

    public void SetProgress(float progress)
    {
        if (rectProgress != null)
        {
            rectProgress.SetSizeDelta(progress * m_sizeDelta.x, m_sizeDelta.y);
        }
    }

    public void SetProgress(float progress, string text)
    {
        SetProgress(progress);
        TextProgress.text = text;
    }

    public void ShowMessageBox(string message, string textOK, Action onOK)
    {
        TextMessage.text = message;
        TextOK.text = textOK;
        m_OnOK = onOK;
        // Centres OK at the midpoint of the two stored positions. For example, (100,0) and
        // (-100,0) give (0,0).
        ButtonOK.GetComponent<RectTransform>().anchoredPosition = (m_PositionOK + m_PositionCancel) / 2;
        ButtonCancel.gameObject.SetActive(false);
        MessageBox.SetActive(true);
    }

    public void ShowMessageBox(string message, string textOK, Action onOK, string textCancel, Action onCancel)
    {
        TextMessage.text = message;
        TextOK.text = textOK;
        m_OnOK = onOK;
        TextCancel.text = textCancel;
        m_OnCancel = onCancel;
        ButtonOK.GetComponent<RectTransform>().anchoredPosition = m_PositionOK;
        ButtonCancel.gameObject.SetActive(true);
        MessageBox.SetActive(true);
    }

    public void CloseMessageBox()
    {
        MessageBox.SetActive(false);
    }

    private void ButtonOKClick()
    {
        CloseMessageBox();
        if (m_OnOK != null)
        {
            m_OnOK();
        }
    }

    private void ButtonCancelClick()
    {
        CloseMessageBox();
        if (m_OnCancel != null)
        {
            m_OnCancel();
        }
    }

    private void InitRawImage()
    {
        // Starts with a full bar and the version-check text until the first hot-update message
        // arrives.
        SetProgress(1, GetString("CheckVersion"));
    }

    private void HotUpdate()
    {
        // If the hot update does not start, the caller is told at once, with false, that nothing
        // was updated.
        if (!ResourceManager.HotUpdate(OnHotUpdateMessage))
        {
            OnHotUpdateFinish(false);
        }
    }

    private void OnHotUpdateFinish(bool updated)
    {
        if (m_OnHotUpdateFinish != null)
        {
            m_OnHotUpdateFinish(updated);
            m_OnHotUpdateFinish = null;
        }
    }

    private void OnCancel()
    {
       
    }

    private void OnHotUpdateMessage(HotUpdateManager.Message message)
    {
        switch (message)
        {
            case HotUpdateManager.Message.CheckVersion:
                {
                    SetProgress(0, GetString("CheckVersion"));
                }
                break;
            case HotUpdateManager.Message.CheckVersionFailed:
                {
                    // A failed check only offers closing the launcher. The finish callback is not
                    // invoked on this path.
                    ShowMessageBox(GetString("CheckVersionFailed"), GetString("Quit"), Close);
                }
                break;

            case HotUpdateManager.Message.UpdateClient:
                {
                    SetProgress(1, GetString("UpdateClient"));
                }
                break;
            case HotUpdateManager.Message.NoUpdateRequired:
                {
                    SetProgress(1, GetString("NoUpdateRequired"));
                    // The no-update case reports false, while Finish below reports true.
                    OnHotUpdateFinish(false);
                }
                break;
            case HotUpdateManager.Message.DownloadStart:
                {
                    // Takes the baseline for the speed calculation in DownloadData.
                    m_LastDownloadSize = HotUpdatePorcessMgr.currentDownloadSize;
                    m_LastDownloadTime = Time.realtimeSinceStartup;
                }
                break;
            case HotUpdateManager.Message.DownloadUseMobileData:
                {
                    // Shows the bytes still to download. Confirming sets useMobileData on the
                    // process manager.
                    string message2 = FormatString("DownloadUseMobileData", GetSizeString(HotUpdatePorcessMgr.totalDownloadSize - HotUpdatePorcessMgr.currentDownloadSize));
                    ShowMessageBox(message2, GetString("OK"), () => HotUpdatePorcessMgr.useMobileData = true,
                        GetString("Cancel"), OnCancel);
                }
                break;
            case HotUpdateManager.Message.DownloadUseWifi:
                {
                    CloseMessageBox();
                }
                break;
            case HotUpdateManager.Message.DownloadData:
                {
                    long currentSize = HotUpdatePorcessMgr.currentDownloadSize;
                    long totalSize = HotUpdatePorcessMgr.totalDownloadSize;
                    // The bar fraction is bytes so far over total bytes.
                    float progress = (float)currentSize / (float)totalSize;

                    float deltaTime = Time.realtimeSinceStartup - m_LastDownloadTime;
                    // The speed is recomputed only once at least a second has passed. For example,
                    // 3 MB more after 1.5 s gives 2 MB/s. In between, the last speed is shown
                    // again.
                    if (deltaTime >= 1)
                    {
                        m_DownloadSpeed = (long)((currentSize - m_LastDownloadSize) / deltaTime);
                        m_LastDownloadSize = currentSize;
                        m_LastDownloadTime = Time.realtimeSinceStartup;
                    }

                    string speedSizeString = GetSizeString(m_DownloadSpeed);
                    // The current size is formatted with the total's unit, so both numbers appear
                    // in MB or both in KB.
                    string currentSizeString = GetSizeString(currentSize, totalSize);
                    string totalSizeString = GetSizeString(totalSize);
                    string text = FormatString("DownloadData", currentSizeString, totalSizeString, speedSizeString);
                    SetProgress(progress, text);
                }
                break;
            case HotUpdateManager.Message.DownloadFinish:
                {
                    SetProgress(1, GetString("DownloadFinish"));
                }
                break;
            case HotUpdateManager.Message.ClearFile:
                {
                    float progress = HotUpdatePorcessMgr.clearProgress;

                    string text = FormatString("Replace", HotUpdatePorcessMgr.currentClearCount, HotUpdatePorcessMgr.totalClearCount);
                    SetProgress(progress, text);
                }
                break;
            // These three messages are accepted with no UI change.
            case HotUpdateManager.Message.CheckVersionFinish:
                break;
            case HotUpdateManager.Message.ClearStart:
                break;
            case HotUpdateManager.Message.ClearFinish:
                break;
            case HotUpdateManager.Message.Finish:
                {
                    SetProgress(1, GetString("Finish"));
                    OnHotUpdateFinish(true);
                }
                break;
        }
    }

    private string GetString(string key)
    {
        return LauncherStringTable.GetString(key);
    }

    private string FormatString(string key, params object[] args)
    {
        return LauncherStringTable.FormatString(key, args);
    }

    private string GetSizeString(long size)
    {
        return GetSizeString(size, size);
    }

    private string GetSizeString(long size, long maxSize)
    {
        // maxSize picks the unit: at least 1 MiB gives MB, otherwise KB. 1572864 with itself gives
        // "1.50MB", and 512000 with a 2 MiB max gives "0.49MB".
        return maxSize >= 1024 * 1024 ? string.Format("{0:0.00}MB", size / ((float)(1024 * 1024))) : string.Format("{0:0.00}KB", size / 1024f);
    }

    private void UpdateClient()
    {
    }
}
