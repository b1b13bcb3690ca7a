using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Net;
using System.Collections.Generic;
using System.Reflection;


namespace CydeRel
{
    [Serializable] //需支持序列化
    public class CookieContainerA : CookieContainer
    {
        /// <summary>
        /// InternetSetCookie API
        /// </summary>
        /// <param name="lpszUrlName">string</param>
        /// <param name="lpszCookieName">string</param>
        /// <param name="lpszCookieData">string</param>
        /// <returns></returns>
        [DllImport("wininet.dll", SetLastError = true,CharSet=CharSet.Auto)]
        public static extern bool InternetSetCookie(String lpszUrlName, String lpszCookieName, string lpszCookieData);

        ///<summary>
        ///设置Cookie的  domain bug
        ///</summary>
        private void BugFix_CookieDomain()
        {
            // Reads the private field m_domainTable of CookieContainer through reflection, so this
            // depends on that internal name; if the field is absent the call throws.
            Hashtable m_domainTable = (Hashtable)typeof(CookieContainer).InvokeMember("m_domainTable", BindingFlags.NonPublic | BindingFlags.GetField | BindingFlags.Instance, null, this, new object[] { });
            // The keys are copied first because the loop writes to the table, and changing a
            // Hashtable while enumerating its own keys would throw.
            ArrayList al = new ArrayList(m_domainTable.Keys);
            foreach (string key in al)
            {
                if (key[0] == '.')
                {
                    string newKey = key.Remove(0, 1);
                    // Maps the domain without its leading dot to the same entry, so ".example.com"
                    // cookies are also found under "example.com"; a domain with its own entry keeps it.
                    if (!m_domainTable.ContainsKey(newKey))
                        m_domainTable[newKey] = m_domainTable[key];
                }
            }
        }
        /// <summary>
        /// 添加Cookie
        /// </summary>
        /// <param name="uri">Uri</param>
        /// <param name="cookie">Cookie</param>
        public void AddCookie(Uri uri, Cookie cookie)
        {
            try
            {
                // Any failure from Add or the domain repair is swallowed, so an invalid cookie is
                // dropped without notice.
                this.Add(uri, cookie);
                BugFix_CookieDomain();
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// 获取Cookie
        /// </summary>
        /// <param name="uri">Uri</param>
        /// <returns></returns>
        public CookieCollection GetCookie(Uri uri)
        {
            // The repair runs again before every read so that domain keys added without AddCookie
            // are also matched.
            BugFix_CookieDomain();
            return this.GetCookies(uri);
        }
    }
    public class HRESULT
    {
        //HRESULT definitions
        public static uint S_OK = 0;
        public static uint S_FALSE = 1;
        public static uint INET_E_DEFAULT_ACTION = 0x800C0011;
        public static uint E_NOINTERFACE = 0x80004002;
        public static uint CLASS_E_NOAGGREGATION = 0x80040110;
        public static uint INET_E_OBJECT_NOT_FOUND = 0x800C0006;
        public static uint INET_E_REDIRECTING = 0x800C0014;
        public HRESULT()
        {
        }
    }
}
