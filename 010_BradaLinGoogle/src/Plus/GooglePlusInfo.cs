using System.Collections.Generic;
using Google.Apis.Plus.v1.Data;

namespace BradaLin.Google.Plus
{
    /// <summary>
    /// The signed-in user's profile and the profiles of the people in the user's visible circles.
    /// </summary>
    public sealed class GooglePlusInfo
    {
        public GooglePlusInfo(Person me, IList<Person> circles)
        {
            Me = me;
            Circles = circles;
        }

        public Person Me { get; }

        public IList<Person> Circles { get; }
    }
}
