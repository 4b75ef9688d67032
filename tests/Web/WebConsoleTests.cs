/*
 * Checks login, logout and access on the shared started site. Each test makes its own client with
 * a fresh cookie container and automatic redirects turned off, so a 302 and its Location header
 * can be checked directly.
 */
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class WebConsoleTests
    {
        private readonly WebConsole site;

        public WebConsoleTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_built_in_admin_logs_in_sees_the_start_page_inside_the_main_master_and_logs_out()
        {
            using (HttpClient client = site.NewClient())
            {
                HttpResponseMessage login = WebConsole.LogIn(client, "admin", "admin");
                // A successful login answers with a redirect to the start page rather than showing
                // it.
                Assert.Equal(HttpStatusCode.Found, login.StatusCode);
                Assert.EndsWith("/Default.aspx", login.Headers.Location.ToString());

                HttpResponseMessage start = client.GetAsync("Default.aspx").Result;
                string page = start.Content.ReadAsStringAsync().Result;
                Assert.Equal(HttpStatusCode.OK, start.StatusCode);
                Assert.Contains("id=\"TopBar\"", page);          // the main master's top bar and navigation
                // Spaces and newlines are stripped so that the markup's layout between the tag and
                // its text does not affect the match.
                Assert.Contains(">Dashboard</a>", page.Replace("\n", "").Replace(" ", ""));   // the tab row of tsysWebTabs

                // After logging out, the same cookies no longer give access, so the start page
                // redirects again.
                client.GetAsync("login.aspx?lo=1").Wait();   // "Log out"
                Assert.Equal(HttpStatusCode.Found, client.GetAsync("Default.aspx").Result.StatusCode);
            }
        }

        [Fact]
        public void A_wrong_password_or_an_unknown_user_stays_on_the_login_page_with_its_message()
        {
            using (HttpClient client = site.NewClient())
            {
                HttpResponseMessage wrong = WebConsole.LogIn(client, "admin", "wrong");
                // A failed login answers OK with the login page and its message, not a redirect.
                Assert.Equal(HttpStatusCode.OK, wrong.StatusCode);
                Assert.Contains("Invalid login credentials!", wrong.Content.ReadAsStringAsync().Result);

                // A domain-style name is rejected with the same message.
                HttpResponseMessage windows = WebConsole.LogIn(client, @"CORP\someone", "secret");
                Assert.Contains("Invalid login credentials!", windows.Content.ReadAsStringAsync().Result);

                // Neither failed attempt left a session behind, so the start page still redirects
                // to the login page.
                HttpResponseMessage start = client.GetAsync("Default.aspx").Result;
                Assert.Equal(HttpStatusCode.Found, start.StatusCode);
                Assert.EndsWith("/login.aspx", start.Headers.Location.ToString());
            }
        }

        [Fact]
        public void A_precompiled_page_answers_at_its_virtual_path()
        {
            using (HttpClient client = site.NewClient())
            {
                // This page is reached without logging in, and its body links to the login page.
                HttpResponseMessage noaccess = client.GetAsync("noaccess.aspx").Result;
                Assert.Equal(HttpStatusCode.OK, noaccess.StatusCode);
                Assert.Contains("login.aspx", noaccess.Content.ReadAsStringAsync().Result);
            }
        }
    }
}
