/*
 * At start, has the hosting web page read VK parameters from its URL and send viewer_id back into
 * Unity.
 */
using System;
using UnityEngine;

[Serializable]
public class vk_js : MonoBehaviour
{
    public virtual void Start()
    {
        // The viewer_id reaches Unity through SendMessage to a GameObject named Cube, calling its
        // getparam method.
        Application.ExternalEval("VK.loadParams(document.location.href);                                         " + "var viewer_id = VK.params.viewer_id;                                           " + " u.getUnity().SendMessage(\'Cube\', \'getparam\', viewer_id); ");
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
