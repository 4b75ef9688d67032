/*
 * Dispatches a request to a page method named by the "action" value, looked up case-insensitively
 * among non-public instance methods of the page's base type. With isLoad true it calls "Load" plus
 * the action and leaves output to that method; otherwise it calls the action, writes the returned
 * JsReturnObject as JSON and ends the response.
 */
using System;
using System.Web;
using System.Data.Sql;
using System.Data.SqlClient;
using LS;
using LS.WS;
using LS.WS.Exclude;
using System.Reflection;

public class PageBase : LS.NoViewStatePage {

    #region 预定义常量
    private const String LoadPrefix = "Load";

    #endregion
    #region 事件处理
    protected virtual void Page_Load(object sender, System.EventArgs e) {
        //查询参数
        String Action = Request["action"];
        Type type = this.GetType().BaseType;
        if (type != null) {
            // Any isLoad value other than true or false, in any case, makes Boolean.Parse throw.
            if (!String.IsNullOrWhiteSpace(Request["isLoad"]) && Boolean.Parse(Request["isLoad"])) {
                //加载方法
                MethodInfo method = type.GetMethod(LoadPrefix + Action, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
                if (IsPageAction(method)) {
                    method.Invoke(this, new object[0]);
                }
            } else {
                MethodInfo method = String.IsNullOrEmpty(Action) ? null : type.GetMethod(Action, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
                if (IsPageAction(method)) {
                    JsReturnObject jsReturnObject;
                    try {
                        jsReturnObject = (JsReturnObject)method.Invoke(this, new object[0]);
                    } catch (Exception ex) {
                        JsReturnObject errMsg = new JsReturnObject();
                        errMsg.Error = true;
                        // Invoke wraps the method's exception in a TargetInvocationException, so
                        // the inner message is the useful one; a failed cast has no inner
                        // exception and gives an empty message.
                        errMsg.Emsg = ex.InnerException != null ? ex.InnerException.Message : string.Empty;
                        jsReturnObject = errMsg;
                    }
                    Response.Write(jsReturnObject.GetJson());
                    Response.End();
                }
            }
        }
    }

    private static bool IsPageAction(MethodInfo method) {
        return method != null
            && method.DeclaringType != null
            && typeof(PageBase).IsAssignableFrom(method.DeclaringType)
            && method.GetParameters().Length == 0;
    }
    #endregion
}
