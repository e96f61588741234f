/*
 * Shared resource-loading types: an encrypt flag, a resource kind split into web, PC and loc
 * groups, and a byte-decrypting delegate. There is also a request record that ties a resource name
 * and kind to the callback receiving a name and an asset object.
 */
#define _DEBUG

using UnityEngine;

namespace Game.Resource
{
    public delegate byte[] DecryptBytesFunc(byte[] datas);

    public enum ENCRYPT_TYPE
    {
        NORMAL = 0,                     //普通不加密
        ENCRYPT = 1,                    //加密
    }

    /// <summary>
    /// Values count up implicitly: web kinds 0 to 4 with WEB_MAX 5, PC 6 to 10 with PC_MAX 11, loc
    /// 12 to 16 with LOC_MAX 17, and MAX 18.
    /// </summary>
    public enum RESOURCE_TYPE
    {
        WEB_RESOURCES = 0,              //网页静态资源
        WEB_TEXTURE,                    //网页静态贴图
        WEB_OBJECT,                     //网页静态物体，比如prefabs
        WEB_TEXT_STR,                   //网页静态文本字符串
        WEB_TEXT_BYTES,                 //网页静态文本字节
        WEB_MAX,

        PC_RESOURCES,                   //PC静态资源
        PC_TEXTURE,                     //PC静态贴图
        PC_OBJECT,                      //PC静态物体，比如prefabs
        PC_TEXT_STR,                    //PC静态文本字符串
        PC_TEXT_BYTES,                  //PC静态文本字节
        PC_MAX,

        LOC_RESOURCES,                  //loc静态资源
        LOC_TEXTURE,                    //loc静态贴图
        LOC_OBJECT,                     //loc静态物体，比如prefabs
        LOC_TEXT_STR,                   //loc静态文本字符串
        LOC_TEXT_BYTES,                 //loc静态文本字节
        LOC_MAX,
        MAX,
    }

    public struct ResourceRequireOwner
    {
        public string m_cResName;//资源名
        public RESOURCE_TYPE m_eResType;//资源类型
        public DownLoadCallBack m_delCallBack;//下载回调
    }

    public delegate void DownLoadCallBack(string resName,object asset);
}
