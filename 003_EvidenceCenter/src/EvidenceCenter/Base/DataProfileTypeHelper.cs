/*
 * Classifies integer data profile type codes into content categories: chats, URLs, SMS, calls,
 * calendar, mail, cloud files, files and P2P. Each category is built once as an expression tree
 * over one shared int variable, either from numeric ranges with listed exceptions or from lists of
 * exact DataProfileType values. Each tree is used in two ways. The GetSliceCriteria methods turn
 * it into SQL text through ExpressionHelper. It is also compiled into a Func<int, bool> that backs
 * the matching IsDataProfileType method. Because both come from the same tree, a database slice
 * and an in-memory check of the same category give the same answer.
 */
using System;
using System.Linq.Expressions;
using EvidenceCenter.Base.Db.Expr;

namespace EvidenceCenter.Base
{
    public static class DataProfileTypeHelper
    {
        /// <summary>
        /// Both IM bounds are used as strict comparisons, so 0 and 1000 themselves are outside the
        /// IM range.
        /// </summary>
        private const int imsInfimum = 0;
        private const int imsSupremum = 1000;

        /// <summary>
        /// The lower bound is inclusive and the upper exclusive, so code 1000 falls here and not in
        /// the IM range, whose supremum is also 1000.
        /// </summary>
        private const int liveRamInfimum = 1000;
        private const int liveRamSupremum = 2000;

        /// <summary>
        /// The range is [5003, 7000). Codes from 3000 to 5002 fall in none of the chat or browser
        /// ranges.
        /// </summary>
        private const int mobileAppsInfimum = 5003;
        private const int mobileAppsSupremum = 7000;

        /// <summary>
        /// The range is [2000, 3000). It starts where the live RAM range stops, so code 2000 counts
        /// as a browser code and not a live RAM one.
        /// </summary>
        private const int browsersInfimum = 2000;
        private const int browsersSupremum = 3000;

        //=============================================================================================================

        private static readonly ParameterExpression dataProfileTypeExpr = Expression.Variable(typeof (int), "DataProfileType");

        #region Chat Constraints

        /// <summary>
        /// Static readonly fields initialize in textual order, and DataProfileTypeNotEqual reads
        /// dataProfileTypeExpr, so that variable has to stay declared above every constraint field.
        /// HbaProcesses is carved out here and listed under cloud files instead.
        /// </summary>
        private static readonly Expression chatImConstraintExpr = ExpressionHelper.And( // IMs
            Expression.GreaterThan(dataProfileTypeExpr, Expression.Constant(imsInfimum)),
            Expression.LessThan(dataProfileTypeExpr, Expression.Constant(imsSupremum)),
            DataProfileTypeNotEqual(DataProfileType.HbaProcesses));

        /// <summary>
        /// The excluded values are claimed elsewhere: ChatMediaLiveRam, HbaChatMedia and
        /// HbaContactPhoto under mail; ChatLinkLiveRam and HbaChatLink under P2P; and the
        /// process-based chat link and media values and both image fragment values under cloud
        /// files.
        /// </summary>
        private static readonly Expression chatLiveRamConstraintExpr = ExpressionHelper.And( // Live RAM
            Expression.GreaterThanOrEqual(dataProfileTypeExpr, Expression.Constant(liveRamInfimum)),
            Expression.LessThan(dataProfileTypeExpr, Expression.Constant(liveRamSupremum)),
            DataProfileTypeNotEqual(DataProfileType.ChatMediaLiveRam),
            DataProfileTypeNotEqual(DataProfileType.HbaChatMedia),
            DataProfileTypeNotEqual(DataProfileType.HbaContactPhoto),
            DataProfileTypeNotEqual(DataProfileType.ChatLinkLiveRam),
            DataProfileTypeNotEqual(DataProfileType.HbaChatLink),
            DataProfileTypeNotEqual(DataProfileType.ProcessBasedHbaChatLink),
            DataProfileTypeNotEqual(DataProfileType.ProcessBasedHbaChatMedia),
            DataProfileTypeNotEqual(DataProfileType.ImageFragmentLiveRam),
            DataProfileTypeNotEqual(DataProfileType.HbaImageFragment));

        /// <summary>
        /// ProcessBasedHbaCalendar, BrowsersLiveRam and ProcessBasedHbaMsg are excluded here
        /// because the calendar, URL and SMS constraints each list one of them.
        /// </summary>
        private static readonly Expression chatMobileAppsConstraintExpr = ExpressionHelper.And( // MobileApps Chats
            Expression.GreaterThanOrEqual(dataProfileTypeExpr, Expression.Constant(mobileAppsInfimum)),
            Expression.LessThan(dataProfileTypeExpr, Expression.Constant(mobileAppsSupremum)),
            DataProfileTypeNotEqual(DataProfileType.ProcessBasedHbaCalendar),
            DataProfileTypeNotEqual(DataProfileType.BrowsersLiveRam),
            DataProfileTypeNotEqual(DataProfileType.ProcessBasedHbaMsg));

        /// <summary>
        /// A code is a chat if any one branch accepts it. For example, 1500 passes the live RAM
        /// branch unless it equals one of that branch's exclusions, while 0, 2500 and 7000 fail all
        /// three branches.
        /// </summary>
        private static readonly Expression chatFullConstraintExpr = ExpressionHelper.Or(
            chatImConstraintExpr,
            chatLiveRamConstraintExpr,
            chatMobileAppsConstraintExpr);
        #endregion

        /// <summary>
        /// URLs are the browser range plus one exact value. For example, 2999 matches, and 3000
        /// matches only if it is the value of BrowsersLiveRam.
        /// </summary>
        private static readonly Expression urlConstraintExpr = ExpressionHelper.Or( // Urls
            ExpressionHelper.And(
                Expression.GreaterThanOrEqual(dataProfileTypeExpr, Expression.Constant(browsersInfimum)),
                Expression.LessThan(dataProfileTypeExpr, Expression.Constant(browsersSupremum))),
            DataProfileTypeEqual(DataProfileType.BrowsersLiveRam));

        private static readonly Expression smsConstraintExpr = ExpressionHelper.Or( // SMS
            DataProfileTypeEqual(DataProfileType.SakMobileAppsSms),
            DataProfileTypeEqual(DataProfileType.ProcessBasedHbaMsg));

        private static readonly Expression callConstraintExpr = DataProfileTypeEqual( // Call History
            DataProfileType.SakMobileAppsCall);

        private static readonly Expression calendarConstraintExpr = DataProfileTypeEqual( // Calendar
            DataProfileType.ProcessBasedHbaCalendar);

        /// <summary>
        /// Mail is built only from exact values, several of which are the ones removed from the
        /// live RAM chat range.
        /// </summary>
        private static readonly Expression mailConstraintExpr = ExpressionHelper.Or( // Mails
            DataProfileTypeEqual(DataProfileType.ChatMediaLiveRam),
            DataProfileTypeEqual(DataProfileType.HbaNotification),
            DataProfileTypeEqual(DataProfileType.HbaMail),
            DataProfileTypeEqual(DataProfileType.HbaTraffic),
            DataProfileTypeEqual(DataProfileType.HbaChatMedia),
            DataProfileTypeEqual(DataProfileType.HbaContactPhoto));

        private static readonly Expression cloudFileConstraintExpr = ExpressionHelper.Or( // Cloud Files
            DataProfileTypeEqual(DataProfileType.HbaProcesses),
            DataProfileTypeEqual(DataProfileType.ImageFragmentLiveRam),
            DataProfileTypeEqual(DataProfileType.ProcessBasedHbaChatLink),
            DataProfileTypeEqual(DataProfileType.ProcessBasedHbaChatMedia),
            DataProfileTypeEqual(DataProfileType.HbaImageFragment));

        /// <summary>
        /// File types are matched only by exact enum values, with no numeric range, so a new
        /// DataProfileType member is a file only once it is added to this list.
        /// </summary>
        private static readonly Expression fileConstraintExpr = ExpressionHelper.Or( // Files
            DataProfileTypeEqual(DataProfileType.Office),
            DataProfileTypeEqual(DataProfileType.PictureMatters),
            DataProfileTypeEqual(DataProfileType.Pictures),
            DataProfileTypeEqual(DataProfileType.Share),
            DataProfileTypeEqual(DataProfileType.Video),
            DataProfileTypeEqual(DataProfileType.ToxicProcess),
            DataProfileTypeEqual(DataProfileType.ToxicDevice),
            DataProfileTypeEqual(DataProfileType.Location),
            DataProfileTypeEqual(DataProfileType.Voicemail),
            DataProfileTypeEqual(DataProfileType.Audio),
            DataProfileTypeEqual(DataProfileType.Archive));

        private static readonly Expression p2pConstraintExpr = ExpressionHelper.Or( // P2P
            DataProfileTypeEqual(DataProfileType.HbaChatLink),
            DataProfileTypeEqual(DataProfileType.ChatLinkLiveRam));

        //=============================================================================================================

        #region Expressions Building Functions

        private static Func<int, bool> CompileIsDataProfileTypeFunc(Expression constraintExpr, ParameterExpression dataProfileTypeParam)
        {
            // The lambda has to be given the same ParameterExpression instance that the body
            // refers to. A different instance with the same name would make compilation fail with
            // an unbound variable.
            var lambda = Expression.Lambda<Func<int, bool>>(constraintExpr, dataProfileTypeParam);
            // Compiling is costly, so it happens only once per category, when the static fields
            // that hold the delegates are initialized.
            return lambda.Compile();
        }

        private static Expression DataProfileTypeEqual(DataProfileType equalType)
        {
            // The enum is cast to int so both operands of Expression.Equal have the same type;
            // comparing an int with an enum constant would throw.
            return Expression.Equal(dataProfileTypeExpr, Expression.Constant((int)equalType));
        }

        private static Expression DataProfileTypeNotEqual(DataProfileType notEqualType)
        {
            return Expression.Not(DataProfileTypeEqual(notEqualType));
        }

        #endregion

        //=============================================================================================================
        
        #region Expressions For Slicing

        public static string GetSliceCriteriaForCarvedChats()
        {
            // Each slice method hands the shared constraint tree to ExpressionHelper, so changing
            // a constraint changes both the SQL criteria and the matching IsDataProfileType
            // result.
            return ExpressionHelper.ExpressionToSqlExpressionStr(chatFullConstraintExpr);
        }

        public static string GetSliceCriteriaForCarvedURLs()
        {
            return ExpressionHelper.ExpressionToSqlExpressionStr(urlConstraintExpr);
        }

        public static string GetSliceCriteriaForCarvedSMS()
        {
            return ExpressionHelper.ExpressionToSqlExpressionStr(smsConstraintExpr);
        }

        public static string GetSliceCriteriaForCarvedCall()
        {
            return ExpressionHelper.ExpressionToSqlExpressionStr(callConstraintExpr);
        }

        public static string GetSliceCriteriaForCarvedCalendar()
        {
            return ExpressionHelper.ExpressionToSqlExpressionStr(calendarConstraintExpr);
        }

        public static string GetSliceCriteriaForCarvedMail()
        {
            return ExpressionHelper.ExpressionToSqlExpressionStr(mailConstraintExpr);
        }

        public static string GetSliceCriteriaForCarvedCloudFile()
        {
            return ExpressionHelper.ExpressionToSqlExpressionStr(cloudFileConstraintExpr);
        }

        public static string GetSliceCriteriaForCarvedFile()
        {
            return ExpressionHelper.ExpressionToSqlExpressionStr(fileConstraintExpr);
        }

        /// <summary>
        /// P2P is the one category that also offers its criteria as a SqlExpr object as well as a
        /// string; both come from p2pConstraintExpr.
        /// </summary>
        public static SqlExpr GetSqlExprSliceCriteriaForCarvedP2P()
        {
            return ExpressionHelper.ExpressionToSqlExpression(p2pConstraintExpr);
        }

        public static string GetSliceCriteriaForCarvedP2P()
        {
            return ExpressionHelper.ExpressionToSqlExpressionStr(p2pConstraintExpr);
        }

        #endregion

        //=============================================================================================================

        private static readonly Func<int, bool> isDataProfileChatFunc = CompileIsDataProfileTypeFunc(chatFullConstraintExpr, dataProfileTypeExpr);
        /// <summary>
        /// These delegate fields are declared after every constraint field they compile. Moving
        /// them above those fields would compile null expressions during static initialization and
        /// make the type fail to load.
        /// </summary>
        private static readonly Func<int, bool> isDataProfileUrlFunc = CompileIsDataProfileTypeFunc(urlConstraintExpr, dataProfileTypeExpr);
        private static readonly Func<int, bool> isDataProfileSmsFunc = CompileIsDataProfileTypeFunc(smsConstraintExpr, dataProfileTypeExpr);
        private static readonly Func<int, bool> isDataProfileCallFunc = CompileIsDataProfileTypeFunc(callConstraintExpr, dataProfileTypeExpr);
        private static readonly Func<int, bool> isDataProfileCalendarFunc = CompileIsDataProfileTypeFunc(calendarConstraintExpr, dataProfileTypeExpr);
        private static readonly Func<int, bool> isDataProfileMailFunc = CompileIsDataProfileTypeFunc(mailConstraintExpr, dataProfileTypeExpr);
        private static readonly Func<int, bool> isDataProfileCloudFileFunc = CompileIsDataProfileTypeFunc(cloudFileConstraintExpr, dataProfileTypeExpr);
        private static readonly Func<int, bool> isDataProfileFileFunc = CompileIsDataProfileTypeFunc(fileConstraintExpr, dataProfileTypeExpr);
        private static readonly Func<int, bool> isDataProfileP2PFunc = CompileIsDataProfileTypeFunc(p2pConstraintExpr, dataProfileTypeExpr);

        /// <summary>
        /// The enum is cast to its int value and checked by the compiled range-and-exclusion logic,
        /// so an undefined numeric value inside a range is still classified.
        /// </summary>
        public static bool IsDataProfileTypeChat(DataProfileType type)
        {
            return isDataProfileChatFunc((int)type);
        }

        /// <summary>
        /// For example, a value of 2100 returns true, because it lies in the browser range of 2000
        /// up to but not including 3000.
        /// </summary>
        public static bool IsDataProfileTypeUrl(DataProfileType type)
        {
            return isDataProfileUrlFunc((int)type);
        }

        public static bool IsDataProfileTypeSms(DataProfileType type)
        {
            return isDataProfileSmsFunc((int)type);
        }

        public static bool IsDataProfileTypeCall(DataProfileType type)
        {
            return isDataProfileCallFunc((int)type);
        }

        public static bool IsDataProfileTypeCalendar(DataProfileType type)
        {
            return isDataProfileCalendarFunc((int)type);
        }

        public static bool IsDataProfileTypeMail(DataProfileType type)
        {
            return isDataProfileMailFunc((int)type);
        }

        public static bool IsDataProfileTypeCloudFile(DataProfileType type)
        {
            return isDataProfileCloudFileFunc((int)type);
        }

        public static bool IsDataProfileTypeFile(DataProfileType type)
        {
            return isDataProfileFileFunc((int)type);
        }

        public static bool IsDataProfileTypeP2P(DataProfileType type)
        {
            return isDataProfileP2PFunc((int)type);
        }


    }
}
