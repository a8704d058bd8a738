/*
 * Creates a SharePoint list on demand through a two-step authorization round trip.
 * CreateListOnHostWeb sends the user to an authorization URL that asks for the Web.Manage scope.
 * The service returns the user to RedirectFromACS with a code, which is exchanged for a client
 * context on hostSiteUrl. That context then creates a contacts list holding one item. Both steps
 * share hostSiteUrl and redirectUri, and the other actions only render views.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Microsoft.SharePoint.Client;

namespace EvvaLor.SPOnTheFlyPermissions.Controllers
{
    public class HomeController : Controller
    {
        string hostSiteUrl = "https://tenant-dev.sharepoint.example/sites/AppDevSite/";

        //Callback URI; it should match with App Registration callback URL
        Uri redirectUri = new Uri("https://permissions-app.example/Home/RedirectFromACS");

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult About()
        {
            ViewBag.Message = "Your application description page.";

            return View();
        }

        public ActionResult CreateListOnHostWeb()
        {
            //ACS 2.0 flow
            //Get Authorization URL to which application should redirect user to authenticate
            string authorizationUrl = TokenHelper.GetAuthorizationUrl(hostSiteUrl, "Web.Manage", redirectUri.ToString());

            //redirect user to authorization URL
            return new RedirectResult(authorizationUrl);
        }

        /// <summary>
        /// Exceptions from the code exchange or ExecuteQuery go to the MVC error filter rather than
        /// surfacing raw.
        /// </summary>
        [HandleError]
        public ActionResult RedirectFromACS()
        {
            //After user authenticates the user will be redirected here with authorization code in query string
            String authorizationCode = Request.QueryString["code"];

            //Get Access Token for App
            using (ClientContext clientContext = TokenHelper.GetClientContextWithAuthorizationCode(hostSiteUrl, TokenHelper.SharePointPrincipal, authorizationCode, null, redirectUri))
            {
                ListCreationInformation listInformation = new ListCreationInformation();
                // A new GUID keeps each run from reusing an earlier title, giving "List - " plus
                // 36 characters.
                listInformation.Title = String.Format("List - {0}", Guid.NewGuid());
                listInformation.Description = "Contacts Created with on the fly permissions";
                listInformation.TemplateType = (int)ListTemplateType.Contacts;
                listInformation.QuickLaunchOption = QuickLaunchOptions.On;

                // Adding the list and the item only queues requests; ExecuteQuery below sends them
                // together, so the item targets a list created in that same batch.
                List contactList = clientContext.Web.Lists.Add(listInformation);

                ListItem item = contactList.AddItem(new ListItemCreationInformation());
                item["Title"] = "Jane Sample";
                item["Email"] = "jane.sample@mail.example";
                item["Company"] = "Example Company";
                item.Update();

                clientContext.ExecuteQuery();
            }

            return View();
        }

        public ActionResult Contact()
        {
            ViewBag.Message = "Your contact page.";

            return View();
        }
    }
}
