/*
 * Shows one of two texts in a single Text: a block of collected device and graphics information,
 * or the contents of the versions file. The selected tab image is tinted with SetColor and the
 * other tab is set to white. Device information is gathered once into a shared StringBuilder and
 * reused on later clicks.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class PCConfigManager : MonoBehaviour
{
    public Image Equipment, Version;
    public Text TextConnet;
    public Color SetColor = Color.black;
    void Start()
    {
        // Starts on the device tab, which also fills the StringBuilder on the first run.
        Button_Equipment();
    }

    public void Button_Equipment()
    {
        Version.color = Color.white;
        Equipment.color = SetColor;
        // Adding "" calls ToString on the StringBuilder, so this is true only while nothing has
        // been collected; later clicks reuse the cached text instead of appending the same lines
        // again.
        if (info + "" == "")
        {
            TextConnet.text = VersionStart();
        }
        else
        {
            TextConnet.text = info + "";
        }
    }

    public void Button_Version()
    {
        Version.color = SetColor;
        Equipment.color = Color.white;
        // The versions text is reloaded from StreamingAssets on every click rather than cached.
        string str = StreamingAssets_Tool.LoadString(ResourceConst.JSONCONFIG.Versions, StreamingAssetsTextType.Tet);
        TextConnet.text = str;
    }

    /// <summary>
    /// 收集设备信息
    /// </summary>
    /// <returns></returns>
    private string VersionStart()
    {
        // Each call adds one "label:value" line, for example "CPU处理核数:8" when the processor count
        // is 8.
        GetMessage("设备模型", SystemInfo.deviceModel);
        GetMessage("设备名称", SystemInfo.deviceName);
        GetMessage("设备类型", SystemInfo.deviceType.ToString());
        //系统内存:  
        GetMessage("系统内存（M）", SystemInfo.systemMemorySize.ToString());

        //操作系统:  
        GetMessage("操作系统", SystemInfo.operatingSystem);

        //设备唯一标识符  
        GetMessage("设备唯一标识符", SystemInfo.deviceUniqueIdentifier);

        //处理器类型:  
        GetMessage("CPU类型", SystemInfo.processorType + "");

        //处理核心数量:  
        GetMessage("CPU处理核数", SystemInfo.processorCount.ToString());

        //处理器频率  
        GetMessage("CPU处理器的频率", SystemInfo.processorFrequency.ToString());

        //显卡标识符:  
        GetMessage("显卡ID", SystemInfo.graphicsDeviceID.ToString());

        //显卡分辨率
        GetMessage("显卡分辨率", Screen.width.ToString() + "*" + Screen.height.ToString());

        // 显卡名称:  
        GetMessage("显卡名称", SystemInfo.graphicsDeviceName);

        //显存:
        GetMessage("显存（M）", SystemInfo.graphicsMemorySize.ToString());

        //显卡类型:                
        GetMessage("显卡类型", SystemInfo.graphicsDeviceType.ToString());

        // 显卡供应商:  
        GetMessage("显卡供应商", SystemInfo.graphicsDeviceVendor);

        // 显卡供应唯一标识符:  
        GetMessage("显卡供应唯一ID", SystemInfo.graphicsDeviceVendorID.ToString());

        // 显卡版本:  
        GetMessage("显卡版本号", SystemInfo.graphicsDeviceVersion);

        // 是否支持多线程渲染:  
        GetMessage("显卡是否支持多线程渲染", SystemInfo.graphicsMultiThreaded.ToString());

        // 最大支持渲染目标:  
        GetMessage("支持的渲染目标数量", SystemInfo.supportedRenderTargetCount.ToString());

        // Returns the whole builder, including any lines appended earlier.
        return "" + info;
    }

    StringBuilder info = new StringBuilder();
    private void GetMessage(params string[] str)
    {
        // Only calls with exactly two strings add a line; any other count is ignored without
        // error.
        if (str.Length == 2)
        {
            info.AppendLine(str[0] + ":" + str[1]);
        }
    }
}
