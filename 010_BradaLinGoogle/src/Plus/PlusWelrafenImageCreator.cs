/*
 * Builds a WelrafenImage from GooglePlusInfo: the signed-in person first, then each circle member
 * in order, all mapped by one contact factory. Profile fields are flattened into text. Emails and
 * links become comma-separated "label: value" lists, and an age range becomes a single phrase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElsaTia;
using Contact = ElsaTia.Contact;

namespace BradaLin.Google.Plus
{
    public static class PlusWelrafenImageCreator
    {
        public static WelrafenImage ConvertToWelrafenImage(GooglePlusInfo info)
        {
            var image = new WelrafenImage
            {
                CreatedAt = DateTime.Now
            };

            // Uin holds the display name and Country the profile language. Missing emails give an
            // empty string, missing name parts give null, and a missing age range gives an empty
            // About.
            var contactFactory = new Func<global::Google.Apis.Plus.v1.Data.Person, Contact>(p =>
                new Contact
                {
                    Uin = p.DisplayName,
                    Country = p.Language,
                    Email = p.Emails != null ? string.Join(", ",
                        p.Emails.Select(
                            emailData => string.Format("{0}: {1}", emailData.Type, emailData.Value))) : string.Empty,
                    IsOwner = p == info.Me,
                    HomePage = FormatUrls(p),
                    LastName = p.Name != null ? p.Name.FamilyName : null,
                    FirstName = p.Name != null ? p.Name.GivenName : null,
                    About = p.AgeRange != null ? FormatAge(p.AgeRange) : string.Empty
                });

            // Me is added before the circles, so it is the first contact in the image.
            var me = contactFactory(info.Me);
            image.Contacts.Add(me);

            foreach (var person in info.Circles)
            {
                var contact = contactFactory(person);
                image.Contacts.Add(contact);
            }

            return image;
        }

        /// <summary>
        /// Joins the profile URL, the avatar URL and the labelled extra links, in that order,
        /// skipping absent ones. With none it returns an empty string. For example, a URL "u" plus
        /// one link labelled Blog with value "v" gives "u, Blog: v".
        /// </summary>
        private static string FormatUrls(global::Google.Apis.Plus.v1.Data.Person person)
        {
            var result = new List<string>();

            if (person.Url != null)
            {
                result.Add(person.Url);
            }

            if (person.Image != null && person.Image.Url != null)
            {
                result.Add(string.Format("Avatar url: {0}", person.Image.Url));
            }
            
            if (person.Urls != null)
            {
                result.AddRange(person.Urls.Select(urlData => string.Format("{0}: {1}", urlData.Label, urlData.Value)));
            }

            return string.Join(", ", result);
        }

        /// <summary>
        /// Picks the text by which bounds are set. Min 18 and Max 24 give "Age: 18-24", only Min 21
        /// gives "MinAge: 21", and neither gives "Age: unknown".
        /// </summary>
        private static string FormatAge(global::Google.Apis.Plus.v1.Data.Person.AgeRangeData ageRangeData)
        {
            if (ageRangeData.Max != null && ageRangeData.Min != null)
                return string.Format("Age: {0}-{1}", ageRangeData.Min, ageRangeData.Max.Value);
            if (ageRangeData.Max != null)
                return string.Format("MaxAge: {0}", ageRangeData.Max.Value);
            if (ageRangeData.Min != null)
                return string.Format("MinAge: {0}", ageRangeData.Min.Value);
            return "Age: unknown";
        }
    }
}
