/*
 * Builds JavaScript source strings and runs them in the hosting page through
 * Application.ExternalEval, bridging Unity to the page's VK object. Init assigns the global unity
 * that every later script uses for unity.SendMessage, so it has to run before AddCallback, Api or
 * GetParams can deliver anything. Results come back as SendMessage calls on the object named by
 * GameObjName, with the method name passed in as callback. ToJsString quotes caller values for
 * embedding, and ObjToXml supplies the toXml prototypes that turn responses into XML strings.
 */
using UnityEngine;

namespace VK.Core
{
    public static class JSCore
    {
        /// <summary>
        /// Name of the Unity GameObject that JavaScript targets with SendMessage; it is baked into
        /// each script when the script is built, so changing it affects only later calls.
        /// </summary>
        public static string GameObjName = "Communicator";

        // Инициализация API
        public static void Init(string callback)
        {
            // Replace swaps the placeholder words for quoted values; an empty callback becomes ''
            // whose length is 0, so the notification is skipped.
            Application.ExternalEval(
                @"unity = GetUnity();
                  VK.init(function() 
                    { 
                        if (Callback.length!=0)
                            unity.SendMessage(GameObjName, Callback, '');
                    });                                       
                ".Replace("GameObjName", "'" + GameObjName + "'").Replace("Callback", "'" + callback + "'"));
        }

        // Вызовы методов : string
        public static void CallMethod(string methodName, string Params)
        {
            // The comma-split count picks how many arguments reach VK.callMethod: "800,600" gives
            // two, while any single value, including an empty string (split always yields at least
            // one element), is passed unchanged as one argument; three or more values match no
            // case and nothing is called.
            Application.ExternalEval(
                @"function VKCallMethod(MethodName, Params)
                  {
                      ParArray = Params.split(',');
                      switch (ParArray.length)
                      {
                          case 0:
                              VK.callMethod(MethodName);
                              break;
                          case 1:
                              VK.callMethod(MethodName, Params);
                              break;
                          case 2:
                              VK.callMethod(MethodName, ParArray[0], ParArray[1]);
                              break;
                      }
                  }                                  
              " + "VKCallMethod(" + ToJsString(methodName) + ", " + ToJsString(Params) + ")");
        }

        // Добавление обработчика события 
        public static void AddCallback(string eventName, string callback)
        {
            // Each handler is stored in window.VKCallbacks under "event.callback" so
            // RemoveCallback can hand VK the same function instance; it joins the event arguments
            // with commas, e.g. (5, 'ok') becomes "5,ok", and with no arguments it sends the text
            // undefined.
            Application.ExternalEval(
                @"window.VKCallbacks = window.VKCallbacks || {};
                  VK.addCallback(EventName, VKCallbacks[EventName + '.' + CallbackName] = function() 
                  { 
                      var prs = '';
                      for (var i = 0; i < arguments.length-1; i++)
                      {
                          prs += arguments[i] + ',';
                      }
                      prs += arguments[arguments.length - 1];
                      unity.SendMessage(GameObjName, CallbackName, prs);
                  });                                  
                ".Replace("GameObjName", "'" + GameObjName + "'").Replace("EventName", "'" + eventName + "'").Replace("CallbackName", "'" + callback + "'"));
        }

        // Удаление обработчика события
        public static void RemoveCallback(string eventName, string callback)
        {
            // Finds the handler by the same "event.callback" key, so both names must match those
            // given to AddCallback.
            Application.ExternalEval(
                @"VK.removeCallback(EventName, VKCallbacks[EventName + '.' + CallbackName]);
                ".Replace("GameObjName", "'" + GameObjName + "'").Replace("EventName", "'" + eventName + "'").Replace("CallbackName", "'" + callback + "'"));
        }

        // Вызов api методов : string
        public static void Api(string methodName, string Params, string callback)
        {
            Application.ExternalEval(
                @"function VKAPI(MethodName, Params, Callback)
                  { 
                      var Pars = new Object();
                      var KVPairs = new Array();
                      KVPairs = Params.split(';');
                      for (var i = 0; i<KVPairs.length; i++) 
                      {
                          var KVArr = new Array();
                          KVArr = KVPairs[i].split(':');
                          Pars[KVArr[0]] = KVArr[1];
                          for (var q = 2; q < KVArr.length; q++)
                              Pars[KVArr[0]] += ':'+KVArr[q];
                      }

	                  VK.api(MethodName, Pars, function(data) 
                      { 
                          if (data.response)
                            var resp = data.response.toXml('response', true);
                          else{
                            var resp = data.error.toXml('error', false);
                          }
		                  unity.SendMessage(GameObjName, Callback, resp);
	                  });
	              }                                  
                ".Replace("GameObjName", "'" + GameObjName + "'") + "VKAPI(" + ToJsString(methodName) + ", " + ToJsString(Params) + ", " + ToJsString(callback) + ");" + ObjToXml());
        }

        // Получение параметров из адкемной строки : string
        public static void GetParams(string callback)
        {
            // Reads the query string, e.g. "?a=1&b=2", and sends one message per pair ("a=1", then
            // "b=2"); values are not URL-decoded and text after a second '=' is dropped. toXml is
            // skipped because the prototype method from ObjToXml is enumerable and would show up
            // in for-in.
            Application.ExternalEval(
                @"var tmp = new Array();
                  var tmp2 = new Array();
                  var param = new Array();
                  var get = location.search;
                  if (get != '')
                  {
                      tmp = (get.substr(1)).split('&');
                      for (var i=0; i < tmp.length; i++)
                      {
                          tmp2 = tmp[i].split('=');
                          param[tmp2[0]] = tmp2[1];
                      }
                  }
                  for (i2 in param)
                  {
                      if (i2=='toXml') continue;
                      unity.SendMessage(GameObjName, Callback, i2+'='+param[i2]);
                  }
                ".Replace("GameObjName", "'" + GameObjName + "'").Replace("Callback", "'" + callback + "'")+ObjToXml());
        }

        // Строковый литерал JavaScript с экранированием
        internal static string ToJsString(string value)
        {
            if (value == null)
                return "''";
            // Backslashes are doubled before quotes and line breaks get escaped, so the added
            // backslashes are not doubled again; it's becomes 'it\'s'.
            return "'" + value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n") + "'";
        }

        /// <summary>
        /// Object.toXml writes own properties not starting with '_' as attributes, escaping strings
        /// by falling through into default, and adds non-null objects as child elements only when
        /// nesting is true; without children the tag self-closes, so {uid:1} as 'response' gives
        /// &lt;response uid="1"/&gt;. String.toXml replaces &amp; first so the later entities are
        /// not escaped twice.
        /// </summary>
        public static string ObjToXml()
        {
            return 
            @"Object.prototype.toXml = function(t, nesting) 
            {
                var sa = new Array(''), se = new Array('');
                if (!t) t = this._tagName || 'object';
                for (var i in this) 
                {
                    if (this.hasOwnProperty(i) && i.charAt(0) != '_') 
                    {
                        var v = this[i];
                        switch (typeof v) 
                        {
                            case 'undefined':
                            case 'function':
                            case 'unknown': break;
                            case 'object': if (v != null && nesting) { se.push(v.toXml(i, true)); } break;
                            case 'string': v = v.toXml();
                            default: sa.push(' ' + i + '=\""' + v + '\""');
                        }
                    }
                }
                var s = se.join('\r\n');
                return '<' + t + sa.join('') + ((s != '') ? '>' + s + '\r\n' + '</' + t + '>' : '/>');
            };
            String.prototype.toXml = function() 
            {
                return this.replace(/&/g, '&amp;').
                        replace(/</g, '&lt;').replace(/>/g, '&gt;').
                        replace(/\'/g, '&apos;').replace(/\""/g, '&quot;');
            };";
        }

    }
}
