/*
 * Records website clicks through the repository given at construction, always under the id of the
 * current user.
 */
using LS.DAL;
using LS.Enums;

namespace LS.Controllers
{
    public class WebsiteClickController
    {
        private readonly WebsiteClickRepository repository;

        public WebsiteClickController(WebsiteClickRepository repository)
        {
            this.repository = repository;
        }

        /// <summary>Records a click of the current user on <paramref name="section"/>.</summary>
        public void AddWebsiteClick(string section, WebsiteClickType clickType)
        {
            // User.Current() is read at each call, so the click is filed under whoever is signed
            // in for this request.
            repository.AddWebsiteClick(section, clickType, User.Current().UserId);
        }
    }
}
