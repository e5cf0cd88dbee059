/*
 * Starts the VK session and sends signed API requests from Unity. VKCommunicator's Awake points
 * JSCore at its own GameObject and calls JSCore.Init; the page answers with InitSuccess, which
 * requests the query-string parameters, and each pair arrives separately in OnGetParams. Once five
 * required keys are collected they configure the VKRequests component on the same object, which
 * builds MD5-signed forms, posts them in coroutines and hands the response text to a callback or
 * to its OnError event.
 */
using System;
using UnityEngine;
using System.Collections;
using VK.JSApi;
using VK.Core;
using System.Collections.Generic;


[RequireComponent(typeof(VKRequests))]
public class VKCommunicator : MonoBehaviour {

    public Dictionary<string, string> Params;

    VKRequests VKReq;

    public string GameServerURL;
    
    void Awake()
    {
        Params = new Dictionary<string, string>();

        VKReq = GetComponent<VKRequests>();

        VKReq.OnError += OnErrorCallback;

        // JavaScript addresses SendMessage by object name, so this must be set before Init builds
        // its script.
        JSCore.GameObjName = name;
        // Keeps the object, and with it the SendMessage target, alive across scene loads.
        DontDestroyOnLoad(transform.gameObject);
        JSCore.Init("InitSuccess");
    }
    public void InitSuccess(string ParamData)
    {
        JSCore.GetParams("OnGetParams");
    }
    public void OnGetParams(string ParamData)
    {
        string[] tmp = ParamData.Split(new[] { '=' }, 2);
        // Pairs always contain '=' because GetParams builds them that way; Add throws if the same
        // key arrives twice.
        Params.Add(tmp[0], tmp[1]);
        // Returns until all five keys are present; every pair arriving afterwards calls VKReq.Init
        // again.
        foreach (string key in new[] { "api_url", "api_id", "viewer_id", "secret", "sid" })
            if (!Params.ContainsKey(key)) return;
        // Passing string.Empty for the API secret keeps the API_Secret set on the component.
        VKReq.Init(Params["api_url"], Params["api_id"], Params["viewer_id"],RequestFormat.XML, Params["secret"],string.Empty, Params["sid"]);
    }
    public void OnErrorCallback(string ParamData)
    {
        Debug.LogError(ParamData);
    }
}

public class VKRequests : MonoBehaviour {

    public string API_Secret;
    public RequestFormat Format;

    private string 
        Api_id, 
        Viewer_id, 
        Secret, 
        Sid, 
        ApiURL;


    public void Init(string api_url ,string api_id, string viewer_id, RequestFormat format, string secret, string api_secret, string sid)
    {
        ApiURL = api_url;
        Api_id = api_id;
        Viewer_id = viewer_id;
        Format = format;
        Secret = secret;
        if (api_secret!=string.Empty)
            API_Secret = api_secret;
        Sid = sid;
    }
    public event ResponseCallback OnError;

    public void SendRequest(string method, ResponseCallback callback, params string[] metParams)
    {
        string sign = string.Empty;
        WWWForm form = new WWWForm();
        List<string> Params = new List<string>();
        

        Params.AddRange(metParams);
        Params.Add("api_id=" + Api_id);
        Params.Add("format=" + Format);
        Params.Add("v=3.0");
        Params.Add("method=" + method);

        // Sorted with the default string comparer so the signature string follows name order; each
        // entry needs an '=' or indexing the value part below throws.
        Params.Sort();

        foreach (string p in Params)
        {
            sign += p;
            string[] tmp = p.Split(new[] { '=' }, 2);
            form.AddField(tmp[0], tmp[1]);
        }
        // The signature is the lowercase-hex MD5 of viewer id, the sorted pairs joined with no
        // separator (e.g. "api_id=1format=XMLmethod=mv=3.0") and the session secret; sid is added
        // after signing and is not covered.
        string signature = GetMD5(Viewer_id + sign + Secret);
        form.AddField("sid", Sid);
        form.AddField("sig", signature);
        StartCoroutine(CallbackOnResponse(ApiURL, form, callback));        
    }

    public void SendSecureRequest(string method, ResponseCallback callback, params string[] metParams)
    {
        string sign = string.Empty;
        WWWForm form = new WWWForm();
        List<string> Params = new List<string>();


        Params.AddRange(metParams);
        Params.Add("api_id=" + Api_id);
        Params.Add("format=" + Format);
        Params.Add("v=3.0");
        Params.Add("method=" + method);

        Params.Sort();

        foreach (string p in Params)
        {
            sign += p;
            string[] tmp = p.Split(new[] { '=' }, 2);
            form.AddField(tmp[0], tmp[1]);
        }
        // Unlike SendRequest, signs with API_Secret alone and sends no sid.
        string signature = GetMD5(sign + API_Secret);
        form.AddField("sig", signature);
        StartCoroutine(CallbackOnResponse(ApiURL, form, callback));  
    }

    public void UploadPhotos(string URL, Texture2D[] Photos,ResponseCallback callback)
    {
        WWWForm form = new WWWForm();
        
        for (int i = 0; i < Photos.Length; i++)
        {
            // Fields are numbered file1, file2 and so on, and each texture is PNG-encoded, which
            // needs a readable texture.
            form.AddBinaryData("file" + (i+1), Photos[i].EncodeToPNG(), Photos[i].name+".png", "image/png");
        }
        
        StartCoroutine(CallbackOnResponse(URL, form, callback)); 
    }
    public void UploadPhotoToWall(string URL, Texture2D Photo, ResponseCallback callback)
    {
        WWWForm form = new WWWForm();
        form.AddBinaryData("photo", Photo.EncodeToPNG(), Photo.name + ".png", "image/png");
        StartCoroutine(CallbackOnResponse(URL, form, callback));
    }

    private IEnumerator CallbackOnResponse(string URL, WWWForm form, ResponseCallback callback)
    {
        WWW www = new WWW(URL, form);
        yield return www;
        // Transport errors go only to OnError; with a null callback a successful response is
        // discarded.
        if (www.error != null)
        {
            OnError(www.error);
        }
        else if (callback!=null)
        {
            callback(www.text);
        }
    }
    public Dictionary<string, string> DecodeJSON(string JSONstring)
    {
         Dictionary<string, string> Vars = new Dictionary<string, string>();
         // Expects a flat object with one character after each colon and ", " between pairs:
         // {"uid":"5", "n":"a"} yields uid=5 and n=a, the last value ending at '}' and surrounding
         // quotes trimmed.
         string tmp = JSONstring.Remove(0,1);
                 
         int b = tmp.IndexOf(':');
         int c=-1;
                 while (b!=-1)
                 {
                 string val = string.Empty;
                 string key = tmp.Substring(1, b-2);
                    tmp = tmp.Remove(0, b + 2);
                    c = tmp.IndexOf(", ");
                    if (c == -1)
                    {
                        val = tmp.Substring(0, tmp.IndexOf('}'));
                        tmp = "";
                    }
                    else
                    {
                        val = tmp.Substring(0, c);
                        tmp = tmp.Remove(0, c + 2);
                    }
                    b = tmp.IndexOf(':');
                    Vars.Add(key , val.Trim('"'));
                 }
         return Vars;
    }

    private string GetMD5(string input)
    {
        System.Security.Cryptography.MD5 MD5Calculator=System.Security.Cryptography.MD5.Create();
        byte[] bytes = MD5Calculator.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));
        System.Text.StringBuilder result= new System.Text.StringBuilder();
        for (int i = 0; i < bytes.Length; i++)
            result.Append(bytes[i].ToString("x2"));
        return result.ToString();
    }
    
}
