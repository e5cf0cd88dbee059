/*
 * Wraps VK client methods as single calls; most go through JSCore.CallMethod, which splits its
 * string on commas, so the two-number methods send "a,b" strings that arrive as two arguments.
 * SetTitle and SetLocation instead call VK.callMethod directly with one escaped literal, keeping
 * commas in the text inside one argument, and ShowMerchantPaymentBox builds its own parameter
 * object.
 */
using UnityEngine;
using VK.Core;


namespace VK.JSApi
{
    // Api vk.com
    public static class JSApi
    {
        // Установка приложения
        public static void ShowInstallBox()
        {
            JSCore.CallMethod("showInstallBox", string.Empty);
        }

        // Открытие окна настроек
        public static void ShowSettingsBox(SBSettings settings)
        {
            // Sends the enum's numeric value as the single argument.
            JSCore.CallMethod("showSettingsBox", ((int)settings).ToString());
        }

        // Открыть окно со списоком друзей для приглашения
        public static void ShowInviteBox()
        {
            JSCore.CallMethod("showInviteBox", string.Empty);
        }

        // Открыть окно оплаты
        public static void ShowPaymentBox(int votes)
        {
            JSCore.CallMethod("showPaymentBox", votes.ToString());
        }

        // Открытие окна покупки
        public static void ShowMerchantPaymentBox(string Params)
        {
            // Parses "key:value;key:value" like JSCore.Api, but keeps only the text between the
            // first and second colon of each pair.
            Application.ExternalEval(
                @"function VKSMPB(Params)
                  { 
                      var Pars = new Object();
                      var KVPairs = new Array();
                      KVPairs = Params.split(';');
                      for (var i = 0; i<KVPairs.length; i++) 
                      {
                          var KVArr = new Array();
                          KVArr = KVPairs[i].split(':');
                          Pars[KVArr[0]] = KVArr[1];
                      }
	                  VK.showMerchantPaymentBox(Pars)
	              }                                    
                " + "VKSMPB(" + JSCore.ToJsString(Params) + ");" + JSCore.ObjToXml());
        }

        // Публикация фото на аватар
        public static void ShowProfilePhotoBox(string hash)
        {
            // A hash containing a comma would be split into two arguments by CallMethod.
            JSCore.CallMethod("showProfilePhotoBox", hash);
        }

        // Публикация фото на стену
        public static void SaveWallPost(string hash)
        {
            JSCore.CallMethod("saveWallPost", hash);
        }

        // Динамическое изменение размера окна
        public static void ResizeWindow(int width, int height)
        {
            // ResizeWindow(800, 600) sends "800,600", which CallMethod passes as two arguments.
            JSCore.CallMethod("resizeWindow", width + "," + height);
        }
        // Прокрутка окна
        public static void ScrollWindow(int top, int speed)
        {
            JSCore.CallMethod("scrollWindow", top + "," + speed);
        }

        // Установка заголовка
        public static void SetTitle(string title)
        {
            Application.ExternalEval("VK.callMethod('setTitle', " + JSCore.ToJsString(title) + ");");
        }

        // Установка строки параметров
        public static void SetLocation(string location)
        {
            Application.ExternalEval("VK.callMethod('setLocation', " + JSCore.ToJsString(location) + ");");
        }

        // Скролл до верхней части окна
        public static void ScrollTop()
        {
            JSCore.CallMethod("scrollTop", string.Empty);
        }
    }
}
