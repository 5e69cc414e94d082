/*
 * Gives the embedded page a V8CompanyExtend object whose functions read and save custom contact
 * fields. Each handler takes the first function argument as its callback, does the HTTP work on a
 * background task, and then returns a string through V8CallBack. Field definitions come from the
 * web API under extend/get. Stored values come from a separate service whose base address is the
 * ExtendField app setting, and GetCompanyExtendField joins the two by field name. When a call to
 * that service or its reply fails, the exception is logged and the callback gets an empty text.
 */
using Chromium.WebBrowser;
using System;
using System.Linq;
using System.Threading.Tasks;
using Chromium.Remote;
using Chromium.Remote.Event;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Common;
using CustomClient.AppData;
using CustomClient.Utils;
using Model.Response;
using System.Net;
using CustomClient.Common;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace CustomClient.JavaScriptV8.Module
{
    public class CompanyExtendModule : IV8EngineRegister
    {
        public void Register(JSObject @object)
        {
            // The page sees all three functions below under this name.
            var JsObject = @object.AddObject("V8CompanyExtend");
            SetExtendField(JsObject);                 //设置资料库夹带参数
            GetCompanyExtend(JsObject);                 //获取当前账号绑定的企业号夹带参数列表 未合并value数据
            GetCompanyExtendField(JsObject);            //返回当前账号绑定的企业号夹带参数列表

        }

        /// <summary>
        /// 获取雇员夹带参数 弃用
        /// </summary>
        /// <param name="jfunc"></param>
        private void GetExtendField(JSObject jfunc)
        {
            jfunc.AddFunction("GetExtendField").Execute += new CfrV8HandlerExecuteEventHandler(async (sender, args) =>
            {
                var v8Context = CfrV8Context.GetCurrentContext();
                // The callback is the first argument that is a function, wherever it sits, so
                // the data arguments keep fixed positions ahead of it.
                var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                try
                {
                    // The arguments are positional: contact id, own id, then company id. A call
                    // with fewer than three arguments throws, and the page gets an empty text.
                    string result = ""; string wxid = args.Arguments[0].StringValue; string mywxid = args.Arguments[1].StringValue;
                    int companyid = args.Arguments[2].IntValue;
                    await Task.Factory.StartNew(() =>
                    {
                        // The service's raw reply text goes to the page unchanged, with no
                        // parsing.
                        result = ApiClient.Instance.GetNodeJs(BaseClass.ConvertToString(ConfigHelper.GetAppConfig("ExtendField")) + $"field?wxid=" + wxid + "&mywxid=" + mywxid + "&companyid=" + companyid);

                    });
                    V8CallBack.CallBack(v8Context, callback, result);
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e, string.Empty));
                    V8CallBack.CallBack(v8Context, callback, "");
                }
            }
            );
        }


        /// <summary>
        /// 设置资料库夹带参数
        /// </summary>
        /// <param name="jfunc"></param>
        private void SetExtendField(JSObject jfunc)
        {
            jfunc.AddFunction("SetExtendField").Execute += new CfrV8HandlerExecuteEventHandler(async (sender, args) =>
            {
                // The context is read before the await so that the callback later runs against
                // the page context that made the call.
                var v8Context = CfrV8Context.GetCurrentContext();
                var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                try
                {
                    // The first argument is the JSON body, already serialized to a string by the
                    // page.
                    string postData = args.Arguments[0].StringValue; string result = "";
                    await Task.Factory.StartNew(() =>
                    {
                        result = PostUrl(BaseClass.ConvertToString(ConfigHelper.GetAppConfig("ExtendField")) + "field", postData);
                        // The change notice is sent only when the reply equals this exact literal.
                        // Any other reply text still reaches the page, but no notice is sent.
                        if (result == "插入成功")
                        {
                            // The same JSON, escaped, also goes into the query string of this
                            // request, and its response is discarded.
                            var response = ApiClient.Instance.Get(App.WebApiPath + "extend/save/change?postData=" + Uri.EscapeDataString(postData));

                        }

                    });
                    // The page always gets the POST reply, never the result of the change notice.
                    V8CallBack.CallBack(v8Context, callback, result);
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e, string.Empty));
                    V8CallBack.CallBack(v8Context, callback, "");
                }
            }
            );
        }

        /// <summary>
        /// 获取当前账号绑定的企业号夹带参数列表
        /// </summary>
        /// <param name="jfunc"></param>
        private void GetCompanyExtend(JSObject jfunc)
        {
            jfunc.AddFunction("GetCompanyExtend").Execute += new CfrV8HandlerExecuteEventHandler(async (sender, args) =>
            {
                try
                {
                    var v8Context = CfrV8Context.GetCurrentContext();
                    var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                    string allData = "";
                    await Task.Factory.StartNew(() =>
                    {
                        var data = ApiClient.Instance.Get(App.WebApiPath + "extend/get");
                        // The untyped Context is serialized back to JSON text, with no stored
                        // values merged in.
                        allData = JsonConvert.SerializeObject(data.ServerMsg.Context);

                    });
                    V8CallBack.CallBack(v8Context, callback, allData );
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e, string.Empty));
                }
            }
            );
        }

        /// <summary>
        /// 返回当前账号绑定的企业号夹带参数列表
        /// </summary>
        /// <param name="jfunc"></param>
        private void GetCompanyExtendField(JSObject jfunc)
        {
            jfunc.AddFunction("GetCompanyExtendField").Execute += new CfrV8HandlerExecuteEventHandler(async (sender, args) =>
            {
                var v8Context = CfrV8Context.GetCurrentContext();
                var callback = args.Arguments.FirstOrDefault(p => p.IsFunction);
                try
                {
                    // This request runs on the handler's own thread before the await, unlike the
                    // value lookup below.
                    string data = JsonConvert.SerializeObject((ApiClient.Instance.Get(App.WebApiPath + "extend/get")).ServerMsg.Context);//获取当前登录账号绑定的企业号列表下的夹带参数
                    // The round trip through JSON turns the untyped Context into typed items, so
                    // their values field can be filled.
                    List<CompanyExtendShowResponseViewModel> extends = JsonConvert.DeserializeObject<List<CompanyExtendShowResponseViewModel>>(data);
                    string wxid = args.Arguments[0].StringValue; string mywxid = args.Arguments[1].StringValue;int companyid = args.Arguments[2].IntValue;string result = "";
                    await Task.Factory.StartNew(() =>
                    {
                        result = ApiClient.Instance.GetNodeJs(BaseClass.ConvertToString(ConfigHelper.GetAppConfig("ExtendField")) + $"field?wxid=" + wxid + "&mywxid=" + mywxid + "&companyid=" + companyid);   //拼接value值
                        // The reply must be a JSON object. Otherwise Parse throws, and the page
                        // gets an empty text.
                        JObject jsonField = JObject.Parse(result);
                        foreach (CompanyExtendShowResponseViewModel item in extends)
                        {
                            // The lookup matches property names exactly. For example, with the
                            // reply {"age":30}, a field named age gets "30", while a field named
                            // city that is absent gets "".
                            var extendValue = jsonField.GetValue(item.ExtendName);
                            item.values = BaseClass.IsNull(extendValue) ? "" : extendValue.ToString();  //夹带参数值
                        }
                    });
                    // Every field definition is returned, including those with no stored value.
                    V8CallBack.CallBack(v8Context, callback, JsonConvert.SerializeObject(extends));
                }
                catch (Exception e)
                {
                    MyLog.LogE(ErrorUtils.GetExceptionMsg(e, string.Empty));
                    V8CallBack.CallBack(v8Context, callback, "");
                }
            }
            );
        }

        /// <summary>
        /// 供node端调用 插入OD_Extend
        /// </summary>
        /// <param name="url">发送地址</param>
        /// <param name="postData">发送数据 json格式</param>
        /// <returns></returns>
        private string PostUrl(string url, string postData)
        {
            string result = "";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            // The limit is 20000 ms, or 20 seconds, for getting the request stream and the
            // response.
            req.Timeout = 20000;
            req.ContentType = "application/json";//该处不能为multipart/form-data
            byte[] data = Encoding.UTF8.GetBytes(postData);
            // The length counts UTF-8 bytes, not characters, so a body holding one Chinese
            // character adds three bytes.
            req.ContentLength = data.Length;
            using (Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(data, 0, data.Length);
                reqStream.Close();
            }
            // A non-success status throws WebException here, so the caller's catch logs it and the
            // page gets an empty text instead of a body.
            HttpWebResponse resp = (HttpWebResponse)req.GetResponse();



            using (StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
            {
                // The whole body is read as UTF-8 text, and this is the string compared against
                // the success literal.
                result = sr.ReadToEnd();
            }

            return result;
        }

    }
}
