/*
 * Runs the application's startup window and acts as the shared UI context for other code. Run
 * applies the default theme, creates an AcquisitionWizard, stores it as the main view and runs the
 * WinForms message loop on it. When the view reports that its components exist,
 * ViewInitializeComponentsCompleted touches the toolbar image strip, performs branding and builds
 * a name-keyed list of 16x16 icons exposed through ImageListNodeIcons. The same stored form backs
 * MessageBoxParentWindow and SynchronizeInvoke, so both give null until Run has assigned it.
 * Status, progress and task calls from the implemented interfaces are accepted and produce no
 * output, while log messages go to the logger passed to the constructor.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Timers;
using EvidenceCenter.Forms.Acquisition;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using Timer = System.Threading.Timer;
using EvidenceCenter.Base;
using Fennetor.Core.Logging;
using Microsoft.Win32;
using IOPath = Fennetor.IO.Path;
using System.Drawing;
using EvidenceCenter.Base.Helpers;
using System.Collections.Concurrent;
namespace EvidenceCenter.Forms.MainForm.Controller
{
    /// <summary>
    /// Implements three interfaces: the controller contract plus the progress-presenter and
    /// long-operation-notifier contracts. Only startup, icon setup, logging and the first-run
    /// registry check do visible work. The class is sealed and internal, so behaviour can only
    /// change here, not through a subclass.
    /// </summary>
    internal sealed class ApplicationController : IApplicationController, ITaskProgressPresenter, ILongOperationNotifier
    {
        /// <summary>
        /// Holds the wizard form created in Run. It stays null until then, which is why the
        /// window-related properties give null if they are read before Run starts the message loop.
        /// </summary>
        private Form _mainView;
        /// <summary>
        /// Receives every LogMessage call. It is stored without a null check, so a null logger
        /// passed to the constructor only surfaces as a NullReferenceException on the first
        /// LogMessage, for example from DoBranding.
        /// </summary>
        private ITaskLogger applicationLogger;
        const string caseBasePattern = "cases.db";
        const int _cfgUiLoadingRelaxMs = 1000;

        /// <summary>
        /// Built by InitializeCaseExplorerNodeIcons. It stays null until
        /// ViewInitializeComponentsCompleted has run, and each later run of that method replaces it
        /// with a fresh list.
        /// </summary>
        private ImageList imageListNodeIcons;
        /// <summary>
        /// Exposes the image list built during view initialization, so consumers must not read it
        /// before ViewInitializeComponentsCompleted or they receive null.
        /// </summary>
        public ImageList ImageListNodeIcons
        {
            get { return imageListNodeIcons; }
        }

        /// <summary>
        /// Returns null, so any caller of this property must cope with a missing view manager when
        /// working through this controller.
        /// </summary>
        public IViewManager ViewManager
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Keeps the given logger and does nothing else. The view, the icons and the theme are all
        /// set up later, by Run and ViewInitializeComponentsCompleted.
        /// </summary>
        public ApplicationController(ITaskLogger applicationLogger)
        {
            this.applicationLogger = applicationLogger;
        }

        /// <summary>
        /// Called once the view's designer components exist. The order matters only in that
        /// branding logs its messages before the icon list is built, and the icon list becomes
        /// available only after both earlier steps finish.
        /// </summary>
        public void ViewInitializeComponentsCompleted()
        {
            // Reads the brand manager's toolbar image strip and discards the value, so the getter
            // runs here for whatever it does on access, before branding begins.
            _ = Program.BrandManager.ToolbarImageStrip;
            DoBranding();
            InitializeCaseExplorerNodeIcons();
        }

        /// <summary>
        /// Creates a new image list and fills it in a fixed order. ImageList assigns each added
        /// image the next index, so inserting or removing a line shifts the index of every later
        /// entry for any code that selects images by position rather than by key.
        /// </summary>
        private void InitializeCaseExplorerNodeIcons()
        {
            // Every image added below is scaled to 16x16. The 32-bit colour depth keeps the alpha
            // channel of the icon resources, so their transparent edges survive the conversion.
            imageListNodeIcons = new ImageList
            {
                TransparentColor = Color.Transparent,
                ImageSize = new Size(16,16),
                ColorDepth = ColorDepth.Depth32Bit
            };
            // Each key is only a lookup name, and the resource passed with it supplies the bitmap.
            // A ".ico" or ".png" ending in a key does not change how the image is stored.
            imageListNodeIcons.Images.Add("Aim.ico", Properties.Resources.Aim);
            imageListNodeIcons.Images.Add("AndRQ.ico", Properties.Resources.AndRQ);
            imageListNodeIcons.Images.Add("Icq2003b.ico", Properties.Resources.Icq2003b);
            imageListNodeIcons.Images.Add("IcqOld.ico", Properties.Resources.IcqOld);
            imageListNodeIcons.Images.Add("Msn.ico", Properties.Resources.Msn);
            imageListNodeIcons.Images.Add("MySpace.ico", Properties.Resources.MySpace);
            imageListNodeIcons.Images.Add("Qip.ico", Properties.Resources.Qip);
            imageListNodeIcons.Images.Add("Skype.ico", Properties.Resources.Skype);
            imageListNodeIcons.Images.Add("Yahoo.ico", Properties.Resources.Yahoo);
            imageListNodeIcons.Images.Add("Icq4.ico", Properties.Resources.Icq4);
            imageListNodeIcons.Images.Add("Miranda.ico", Properties.Resources.Miranda);
            imageListNodeIcons.Images.Add("Icq6.ico", Properties.Resources.Icq6);
            imageListNodeIcons.Images.Add("Sim.ico", Properties.Resources.Sim);
            imageListNodeIcons.Images.Add("Hello.ico", Properties.Resources.Hello);
            imageListNodeIcons.Images.Add("Trillian.ico", Properties.Resources.Trillian);
            imageListNodeIcons.Images.Add("QQ.ico", Properties.Resources.QQ);
            imageListNodeIcons.Images.Add("QipInfium.ico", Properties.Resources.QipInfium);
            imageListNodeIcons.Images.Add("Chrome.ico", Properties.Resources.Chrome);
            imageListNodeIcons.Images.Add("Firefox.ico", Properties.Resources.Firefox);
            imageListNodeIcons.Images.Add("InternetExplorer.ico", Properties.Resources.InternetExplorer);
            imageListNodeIcons.Images.Add("Opera.ico", Properties.Resources.Opera);
            imageListNodeIcons.Images.Add("Outlook.ico", Properties.Resources.Outlook);
            imageListNodeIcons.Images.Add("OutlookExpress.ico", Properties.Resources.OutlookExpress);
            imageListNodeIcons.Images.Add("TheBat.ico", Properties.Resources.TheBat);
            imageListNodeIcons.Images.Add("Digsby.ico", Properties.Resources.Digsby);
            // "Hello.ico" was already added earlier in this list. ImageList key lookup returns the
            // first match, so this entry takes an index slot while a lookup by key still yields
            // the earlier image.
            imageListNodeIcons.Images.Add("Hello.ico", Properties.Resources.Hello);
            imageListNodeIcons.Images.Add("IcqLite.ico", Properties.Resources.IcqLite);
            imageListNodeIcons.Images.Add("MailAgent.ico", Properties.Resources.MailAgent);
            imageListNodeIcons.Images.Add("MailAgent5.ico", Properties.Resources.MailAgent5);
            // Repeats the "QipInfium.ico" key. A lookup by key resolves to the first image added
            // under it, and this one is reachable only by its index.
            imageListNodeIcons.Images.Add("QipInfium.ico", Properties.Resources.QipInfium);
            imageListNodeIcons.Images.Add("Virtus.ico", Properties.Resources.Virtus);
            imageListNodeIcons.Images.Add("topLevel.ico", Properties.Resources.topLevel);
            imageListNodeIcons.Images.Add("contact.ico", Properties.Resources.contact);
            imageListNodeIcons.Images.Add("Pidgin.ico", Properties.Resources.Pidgin);
            imageListNodeIcons.Images.Add("bookmark.ico", Properties.Resources.bookmark);
            imageListNodeIcons.Images.Add("mail.ico", Properties.Resources.mail);
            imageListNodeIcons.Images.Add("messenger.ico", Properties.Resources.messenger);
            imageListNodeIcons.Images.Add("url.ico", Properties.Resources.url);
            imageListNodeIcons.Images.Add("GG.ico", Properties.Resources.GG);
            imageListNodeIcons.Images.Add("Irc.ico", Properties.Resources.Irc);
            imageListNodeIcons.Images.Add("Jabber.ico", Properties.Resources.Jabber);
            imageListNodeIcons.Images.Add("Qutim.ico", Properties.Resources.Qutim);
            // ImageList compares keys without regard to case, so the later "Network.ico" entries,
            // including the one built from a different resource further down, resolve by key to
            // this "network.ico" image.
            imageListNodeIcons.Images.Add("network.ico", Properties.Resources.network);
            imageListNodeIcons.Images.Add("AllMessengers.ico", Properties.Resources.allmessages);
            // Safari's image appears twice, under "Safari.png" here and "safari.ico" further down.
            // The keys differ in their ending, so each resolves to its own entry.
            imageListNodeIcons.Images.Add("Safari.png", Properties.Resources.safari);
            imageListNodeIcons.Images.Add("Xmpp.ico", Properties.Resources.Xmpp);
            imageListNodeIcons.Images.Add("CustomData.ico", Properties.Resources.CustomData);
            imageListNodeIcons.Images.Add("ebuddy.ico", Properties.Resources.ebuddy);
            imageListNodeIcons.Images.Add("Facebook.ico", Properties.Resources.Facebook);
            imageListNodeIcons.Images.Add("gmail.ico", Properties.Resources.gmail);
            imageListNodeIcons.Images.Add("Gtalk.ico", Properties.Resources.Gtalk);
            imageListNodeIcons.Images.Add("Meebo.ico", Properties.Resources.Meebo);
            imageListNodeIcons.Images.Add("MFT.ico", Properties.Resources.MFT);
            imageListNodeIcons.Images.Add("MySpace.ico", Properties.Resources.MySpace);
            imageListNodeIcons.Images.Add("online.ico", Properties.Resources.online);
            imageListNodeIcons.Images.Add("vkontakte.ico", Properties.Resources.vkontakte);
            imageListNodeIcons.Images.Add("ram.ico", Properties.Resources.ram);
            imageListNodeIcons.Images.Add("removable.ico", Properties.Resources.removable);
            imageListNodeIcons.Images.Add("emesene.ico", Properties.Resources.emesene);
            imageListNodeIcons.Images.Add("gajim.ico", Properties.Resources.gajim);
            imageListNodeIcons.Images.Add("Network.ico", Properties.Resources.network);
            imageListNodeIcons.Images.Add("mirc.ico", Properties.Resources.mirc);
            imageListNodeIcons.Images.Add("image.ico", Properties.Resources.image);
            imageListNodeIcons.Images.Add("Thunderbird.ico", Properties.Resources.Thunderbird);
            imageListNodeIcons.Images.Add("filter.ico", Properties.Resources.filter1);
            imageListNodeIcons.Images.Add("Nimbuzz.ico", Properties.Resources.Nimbuzz);
            imageListNodeIcons.Images.Add("video.ico", Properties.Resources.video);
            imageListNodeIcons.Images.Add("eM.ico", Properties.Resources.eM);
            imageListNodeIcons.Images.Add("adium.ico", Properties.Resources.adium);
            imageListNodeIcons.Images.Add("paltalk.ico", Properties.Resources.paltalk);
            imageListNodeIcons.Images.Add("Instantbird.ico", Properties.Resources.Instantbird);
            imageListNodeIcons.Images.Add("fire.ico", Properties.Resources.fire);
            imageListNodeIcons.Images.Add("mercury.ico", Properties.Resources.mercury);
            imageListNodeIcons.Images.Add("iChat.ico", Properties.Resources.iChat);
            imageListNodeIcons.Images.Add("brosix.ico", Properties.Resources.brosix);
            imageListNodeIcons.Images.Add("amsn.ico", Properties.Resources.amsn);
            imageListNodeIcons.Images.Add("jitsi.ico", Properties.Resources.jitsi);
            imageListNodeIcons.Images.Add("jc.ico", Properties.Resources.jc);
            imageListNodeIcons.Images.Add("Kadu.ico", Properties.Resources.Kadu);
            imageListNodeIcons.Images.Add("Snak.ico", Properties.Resources.Snak);
            imageListNodeIcons.Images.Add("xchat.ico", Properties.Resources.xchat);
            imageListNodeIcons.Images.Add("carve.ico", Properties.Resources.carve);
            imageListNodeIcons.Images.Add("ircle.ico", Properties.Resources.ircle);
            imageListNodeIcons.Images.Add("oovoo.ico", Properties.Resources.oovoo);
            imageListNodeIcons.Images.Add("teamviewer.ico", Properties.Resources.teamviewer);
            imageListNodeIcons.Images.Add("bebo.ico", Properties.Resources.bebo);
            imageListNodeIcons.Images.Add("twitter.ico", Properties.Resources.twitter);
            imageListNodeIcons.Images.Add("hotmail.ico", Properties.Resources.hotmail);
            imageListNodeIcons.Images.Add("registry.ico", Properties.Resources.registry);
            imageListNodeIcons.Images.Add("list.ico", Properties.Resources.list);
            imageListNodeIcons.Images.Add("FAR.ico", Properties.Resources.FAR);
            imageListNodeIcons.Images.Add("Windows.ico", Properties.Resources.Windows);
            imageListNodeIcons.Images.Add("WindowsExplorer.ico", Properties.Resources.WindowsExplorer);
            imageListNodeIcons.Images.Add("SearchAssistant.ico", Properties.Resources.SearchAssistant);
            imageListNodeIcons.Images.Add("TerminalClient.ico", Properties.Resources.TerminalClient);
            imageListNodeIcons.Images.Add("Regedit.ico", Properties.Resources.Regedit);
            imageListNodeIcons.Images.Add("MSPaint.ico", Properties.Resources.MSPaint);
            imageListNodeIcons.Images.Add("WordPad.ico", Properties.Resources.WordPad);
            imageListNodeIcons.Images.Add("CommonFileDialog.ico", Properties.Resources.CommonFileDialog);
            imageListNodeIcons.Images.Add("WindowsMediaPlayer.ico", Properties.Resources.WindowsMediaPlayer);
            imageListNodeIcons.Images.Add("MicrosoftDvdWizard.ico", Properties.Resources.MicrosoftDvdWizard);
            imageListNodeIcons.Images.Add("MicrosoftOffice.ico", Properties.Resources.MicrosoftOffice);
            imageListNodeIcons.Images.Add("MicrosoftExcel.ico", Properties.Resources.MicrosoftExcel);
            imageListNodeIcons.Images.Add("MicrosoftPowerPoint.ico", Properties.Resources.MicrosoftPowerPoint);
            imageListNodeIcons.Images.Add("MicrosoftWord.ico", Properties.Resources.MicrosoftWord);
            imageListNodeIcons.Images.Add("WirelessNetwork.ico", Properties.Resources.WirelessNetwork);
            // Adds the Network1 resource under a key that matches the earlier "network.ico"
            // without regard to case. A lookup by this key therefore returns the first network
            // image, and this one is reachable only by its index.
            imageListNodeIcons.Images.Add("Network.ico", Properties.Resources.Network1);
            imageListNodeIcons.Images.Add("gigatribe.ico", Properties.Resources.gigatribe);
            imageListNodeIcons.Images.Add("frostwire.ico", Properties.Resources.frostwire);
            imageListNodeIcons.Images.Add("torrent.ico", Properties.Resources.torrent);
            imageListNodeIcons.Images.Add("ICQ.ico", Properties.Resources.ICQ);
            imageListNodeIcons.Images.Add("GooglePlus.ico", Properties.Resources.GooglePlus);
            imageListNodeIcons.Images.Add("Orkut.ico", Properties.Resources.Orkut);
            imageListNodeIcons.Images.Add("MessengerPlus.ico", Properties.Resources.MessengerPlus);
            imageListNodeIcons.Images.Add("wow.ico", Properties.Resources.wow);
            imageListNodeIcons.Images.Add("karos.ico", Properties.Resources.karos);
            imageListNodeIcons.Images.Add("kopete.ico", Properties.Resources.kopete);
            imageListNodeIcons.Images.Add("psi.ico", Properties.Resources.psi);
            imageListNodeIcons.Images.Add("empathy.ico", Properties.Resources.empathy);
            imageListNodeIcons.Images.Add("lineage.ico", Properties.Resources.lineage);
            imageListNodeIcons.Images.Add("WindowsLiveMail.ico", Properties.Resources.WindowsLiveMail);
            imageListNodeIcons.Images.Add("encrypted_file.ico", Properties.Resources.encrypted_file);
            imageListNodeIcons.Images.Add("document.ico", Properties.Resources.document);
            imageListNodeIcons.Images.Add("safari.ico", Properties.Resources.safari);
            imageListNodeIcons.Images.Add("flickr.ico", Properties.Resources.flickr);
            imageListNodeIcons.Images.Add("skydrive.ico", Properties.Resources.skydrive);
            imageListNodeIcons.Images.Add("Dropbox.ico", Properties.Resources.Dropbox);
            imageListNodeIcons.Images.Add("GoogleDrive.ico", Properties.Resources.GoogleDrive);
            imageListNodeIcons.Images.Add("yandexDisk.ico", Properties.Resources.yandexDisk);
            imageListNodeIcons.Images.Add("odnoklassniki.ico", Properties.Resources.odnoklassniki);
            imageListNodeIcons.Images.Add("iphone_backup.ico", Properties.Resources.iphone_backup);
            imageListNodeIcons.Images.Add("iphone_backup_encrypted.ico", Properties.Resources.iphone_backup_encrypted);
            imageListNodeIcons.Images.Add("iphone_sms.ico", Properties.Resources.iphone_sms);
            imageListNodeIcons.Images.Add("mobile_phone.ico", Properties.Resources.mobile_phone);
            imageListNodeIcons.Images.Add("fring.ico", Properties.Resources.fring);
            imageListNodeIcons.Images.Add("callhistory.png", Properties.Resources.callhistory);
            imageListNodeIcons.Images.Add("app_prop.png", Properties.Resources.app_prop);
            imageListNodeIcons.Images.Add("blackberry_backup.ico", Properties.Resources.blackberry_backup);
            imageListNodeIcons.Images.Add("file_link.ico", Properties.Resources.file_link);
            imageListNodeIcons.Images.Add("folder.ico", Properties.Resources.folder);
            imageListNodeIcons.Images.Add("nateon.ico", Properties.Resources.nateon);
            imageListNodeIcons.Images.Add("sqlite.ico", Properties.Resources.sqlite);
            imageListNodeIcons.Images.Add("Gears.ico", Properties.Resources.Gears);
            imageListNodeIcons.Images.Add("userassist.ico", Properties.Resources.userassist);
            imageListNodeIcons.Images.Add("timeline.ico", Properties.Resources.timeline);
            imageListNodeIcons.Images.Add("AcrobatRecentFile.ico", Properties.Resources.AcrobatRecentFile);
            imageListNodeIcons.Images.Add("ApplicationStartup.ico", Properties.Resources.ApplicationStartup);
            imageListNodeIcons.Images.Add("RegisteredApplication.ico", Properties.Resources.RegisteredApplication);
            imageListNodeIcons.Images.Add("TimeZone.ico", Properties.Resources.TimeZone);
            imageListNodeIcons.Images.Add("ConnectedUsbDevice.ico", Properties.Resources.ConnectedUsbDevice);
            imageListNodeIcons.Images.Add("kik.ico", Properties.Resources.kik);
            imageListNodeIcons.Images.Add("line.ico", Properties.Resources.line);
            imageListNodeIcons.Images.Add("phone.ico", Properties.Resources.phone);
            imageListNodeIcons.Images.Add("sms_green.ico", Properties.Resources.sms_green);
            imageListNodeIcons.Images.Add("viber.ico", Properties.Resources.viber);
            imageListNodeIcons.Images.Add("whatsapp.ico", Properties.Resources.whatsapp);
            imageListNodeIcons.Images.Add("calendar.ico", Properties.Resources.calendar);
            imageListNodeIcons.Images.Add("kakao.ico", Properties.Resources.kakao);
            // Repeats "contact.ico", and "odnoklassniki.ico" and "MySpace.ico" also appear twice
            // in this list. For each of them, a lookup by key yields the first-added image.
            imageListNodeIcons.Images.Add("contact.ico", Properties.Resources.contact);
            imageListNodeIcons.Images.Add("android.ico", Properties.Resources.android);
            imageListNodeIcons.Images.Add("MountedDevice.ico", Properties.Resources.MountedDevice);
            imageListNodeIcons.Images.Add("systemeventlog.ico", Properties.Resources.systemeventlog);
            imageListNodeIcons.Images.Add("AppleMail.ico", Properties.Resources.AppleMail);
            imageListNodeIcons.Images.Add("gmailoffline.ico", Properties.Resources.gmailoffline);
            imageListNodeIcons.Images.Add("EWF.ico", Properties.Resources.EWF);
            imageListNodeIcons.Images.Add("allocated.ico", Properties.Resources.allocated);
            imageListNodeIcons.Images.Add("unallocated.ico", Properties.Resources.unallocated);
            imageListNodeIcons.Images.Add("hdd.ico", Properties.Resources.hdd);
            imageListNodeIcons.Images.Add("Instagram.ico", Properties.Resources.Instagram);
            imageListNodeIcons.Images.Add("Tumblr.ico", Properties.Resources.Tumblr);
            imageListNodeIcons.Images.Add("linkedin.ico", Properties.Resources.linkedin);
            imageListNodeIcons.Images.Add("pinterest.ico", Properties.Resources.pinterest);
            imageListNodeIcons.Images.Add("Snapchat.ico", Properties.Resources.Snapchat);
            imageListNodeIcons.Images.Add("chaton.ico", Properties.Resources.chaton);
            imageListNodeIcons.Images.Add("textie.ico", Properties.Resources.textie);
            imageListNodeIcons.Images.Add("touch.ico", Properties.Resources.touch);
            imageListNodeIcons.Images.Add("xabber.ico", Properties.Resources.xabber);
            imageListNodeIcons.Images.Add("textme.ico", Properties.Resources.textme);
            imageListNodeIcons.Images.Add("odnoklassniki.ico", Properties.Resources.odnoklassniki);
            imageListNodeIcons.Images.Add("YandexMail.ico", Properties.Resources.YandexMail);
            imageListNodeIcons.Images.Add("MailRuMail.ico", Properties.Resources.MailRuMail);
            imageListNodeIcons.Images.Add("telegram.ico", Properties.Resources.telegram);
            imageListNodeIcons.Images.Add("Kmess.ico", Properties.Resources.Kmess);
            imageListNodeIcons.Images.Add("cloud.ico", Properties.Resources.cloud);
            imageListNodeIcons.Images.Add("Grindr.ico", Properties.Resources.Grindr);
            imageListNodeIcons.Images.Add("hangouts.ico", Properties.Resources.hangouts);
            imageListNodeIcons.Images.Add("dolphin.ico", Properties.Resources.dolphin);
            imageListNodeIcons.Images.Add("YandexBrowser.ico", Properties.Resources.YandexBrowser);
            imageListNodeIcons.Images.Add("maxthon.ico", Properties.Resources.maxthon);
            imageListNodeIcons.Images.Add("Baidu.ico", Properties.Resources.Baidu);
            imageListNodeIcons.Images.Add("mercurybrowser.ico", Properties.Resources.mercurybrowser);
            imageListNodeIcons.Images.Add("commfort.ico", Properties.Resources.commfort);
            imageListNodeIcons.Images.Add("vipole.ico", Properties.Resources.vipole);
            imageListNodeIcons.Images.Add("downloads.ico", Properties.Resources.downloads);
            imageListNodeIcons.Images.Add("androidaudio.ico", Properties.Resources.androidaudio);
            imageListNodeIcons.Images.Add("androidimage.ico", Properties.Resources.androidimage);
            imageListNodeIcons.Images.Add("androidvideo.ico", Properties.Resources.androidvideo);
            imageListNodeIcons.Images.Add("zello.ico", Properties.Resources.zello);
            imageListNodeIcons.Images.Add("textplus.ico", Properties.Resources.textplus);
            imageListNodeIcons.Images.Add("chatzilla.ico", Properties.Resources.chatzilla);
            imageListNodeIcons.Images.Add("meowchat.ico", Properties.Resources.meowchat);
            imageListNodeIcons.Images.Add("tinder.ico", Properties.Resources.tinder);
            imageListNodeIcons.Images.Add("evernote.ico", Properties.Resources.evernote);
            imageListNodeIcons.Images.Add("shellbag.ico", Properties.Resources.shellbag);
            imageListNodeIcons.Images.Add("Email.ico", Properties.Resources.Email);
            imageListNodeIcons.Images.Add("androidbrowser.ico", Properties.Resources.androidbrowser);
            imageListNodeIcons.Images.Add("sinaweibo.ico", Properties.Resources.sinaweibo);
            imageListNodeIcons.Images.Add("heytell.ico", Properties.Resources.heytell);
            imageListNodeIcons.Images.Add("growlr.ico", Properties.Resources.growlr);
            imageListNodeIcons.Images.Add("foursquare.ico", Properties.Resources.foursquare);
            imageListNodeIcons.Images.Add("note.ico", Properties.Resources.note);
            imageListNodeIcons.Images.Add("yenc.ico", Properties.Resources.yenc);
            imageListNodeIcons.Images.Add("GoogleMaps.ico", Properties.Resources.GoogleMaps);
            imageListNodeIcons.Images.Add("voicemail.ico", Properties.Resources.voicemail);
            imageListNodeIcons.Images.Add("firechat.ico", Properties.Resources.firechat);
            imageListNodeIcons.Images.Add("tango.ico", Properties.Resources.tango);
            imageListNodeIcons.Images.Add("meetme.ico", Properties.Resources.meetme);
            imageListNodeIcons.Images.Add("implus.ico", Properties.Resources.implus);
            imageListNodeIcons.Images.Add("whisper.ico", Properties.Resources.whisper);
            imageListNodeIcons.Images.Add("qiwi.ico", Properties.Resources.qiwi);
            imageListNodeIcons.Images.Add("voxer.ico", Properties.Resources.voxer);
            imageListNodeIcons.Images.Add("deleted_file.ico", Properties.Resources.deleted_file);
            imageListNodeIcons.Images.Add("deleted_folder.ico", Properties.Resources.deleted_folder);
            imageListNodeIcons.Images.Add("badoo.ico", Properties.Resources.badoo);
            imageListNodeIcons.Images.Add("anydo.ico", Properties.Resources.anydo);
            imageListNodeIcons.Images.Add("swarm.ico", Properties.Resources.swarm);
            imageListNodeIcons.Images.Add("wamba.ico", Properties.Resources.wamba);
            imageListNodeIcons.Images.Add("file.ico", Properties.Resources.file);
            imageListNodeIcons.Images.Add("OfflineMap.ico", Properties.Resources.OfflineMap);
            imageListNodeIcons.Images.Add("GeolocationData.ico", Properties.Resources.GeolocationData);
            imageListNodeIcons.Images.Add("nextplus.ico", Properties.Resources.nextplus);
            imageListNodeIcons.Images.Add("HasAttachment.ico", Properties.Resources.HasAttachment);
            imageListNodeIcons.Images.Add("ImportanceHigh.ico", Properties.Resources.ImportanceHigh);
            imageListNodeIcons.Images.Add("ImportanceLow.ico", Properties.Resources.ImportanceLow);
            imageListNodeIcons.Images.Add("wechat.ico", Properties.Resources.wechat);
            imageListNodeIcons.Images.Add("emule.ico", Properties.Resources.emule);
            imageListNodeIcons.Images.Add("shareaza.ico", Properties.Resources.shareaza);
            imageListNodeIcons.Images.Add("aresgalaxy.ico", Properties.Resources.aresgalaxy);
            imageListNodeIcons.Images.Add("snapshot.ico", Properties.Resources.snapshot);
            imageListNodeIcons.Images.Add("pokemongo.ico", Properties.Resources.pokemongo);
            imageListNodeIcons.Images.Add("uber.ico", Properties.Resources.uber);
            imageListNodeIcons.Images.Add("toast_notification.ico", Properties.Resources.toast_notification);
            imageListNodeIcons.Images.Add("notification.ico", Properties.Resources.notification);
            imageListNodeIcons.Images.Add("imo.ico", Properties.Resources.Imo);
            imageListNodeIcons.Images.Add("flash.ico", Properties.Resources.flash);
            imageListNodeIcons.Images.Add("zalo.ico", Properties.Resources.zalo);


            #region Connected Device
            // The Bluetooth resource is registered under the capitalised key "Bluetooth.ico", and
            // keys match regardless of case.
            imageListNodeIcons.Images.Add("Bluetooth.ico", Properties.Resources.bluetooth);
            #endregion

            #region Filter
            // The filter group reuses several keys added earlier, namely file, url and voicemail.
            // Because the first match wins, a lookup by key for those names returns the earlier
            // entries, and these duplicates only add index positions.
            imageListNodeIcons.Images.Add("call.ico", Properties.Resources.call);
            imageListNodeIcons.Images.Add("chat.ico", Properties.Resources.chat);
            imageListNodeIcons.Images.Add("check.ico", Properties.Resources.check);
            imageListNodeIcons.Images.Add("file.ico", Properties.Resources.file);
            imageListNodeIcons.Images.Add("game.ico", Properties.Resources.game);
            imageListNodeIcons.Images.Add("message.ico", Properties.Resources.message);
            imageListNodeIcons.Images.Add("pic.ico", Properties.Resources.pic);
            imageListNodeIcons.Images.Add("sms.ico", Properties.Resources.sms);
            imageListNodeIcons.Images.Add("status.ico", Properties.Resources.status);
            imageListNodeIcons.Images.Add("unknown.ico", Properties.Resources.unknown);
            imageListNodeIcons.Images.Add("url.ico", Properties.Resources.url);
            imageListNodeIcons.Images.Add("voicemail.ico", Properties.Resources.voicemail);
            imageListNodeIcons.Images.Add("webcam.ico", Properties.Resources.webcam);
            #endregion
            // These last five entries follow the filter group, so they take the highest indices in
            // the list.
            imageListNodeIcons.Images.Add("payment_systems.ico", Properties.Resources.payment_systems);
            imageListNodeIcons.Images.Add("hash_sets.ico", Properties.Resources.hash_sets);
            imageListNodeIcons.Images.Add("decrypted.ico", Properties.Resources.decrypted);
            imageListNodeIcons.Images.Add("encrypted.ico", Properties.Resources.encrypted);
            imageListNodeIcons.Images.Add("faileddecrypt.ico", Properties.Resources.faileddecrypt);
        }

        /// <summary>
        /// Logs a start and an end message around computing the product title for the main window.
        /// </summary>
        private void DoBranding()
        {
            LogMessage("Initializing Main Window Do branding");

            string.Format(Properties.Terms.WelcomeTo0, Program.BrandManager.ProductName);

             string title  = Program.BrandManager.ProductName;
             // In embedded mode the product name gets a suffix. For example, a product name "X"
             // gives "X - Embedded".
             if (EmbeddedHelper.EmbeddedMode)
             {
                 title = $"{title} - Embedded";
             }

            LogMessage("Initializing Main Window completed");
        }

        /// <summary>
        /// Has a private setter and is assigned nowhere in the code shown, so it keeps the default
        /// value false.
        /// </summary>
        public bool IsViewInitialized { get; private set; }

        /// <summary>
        /// Always reports false, whatever state the form is in.
        /// </summary>
        public bool IsViewDisposed
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the stored wizard form, so a message box parented to it is null-parented before
        /// Run assigns the form.
        /// </summary>
        public Form MessageBoxParentWindow
        {
            get { return _mainView as Form; }
        }

        /// <summary>
        /// A WinForms Form implements ISynchronizeInvoke, so callers can use Invoke or BeginInvoke
        /// on it to marshal work onto the UI thread that runs the message loop. It is null before
        /// Run.
        /// </summary>
        public ISynchronizeInvoke SynchronizeInvoke
        {
            get { return _mainView; }
        }

        /// <summary>
        /// Passes the message straight to the constructor's logger with no formatting or filtering.
        /// </summary>
        public void LogMessage(string message)
        {
            applicationLogger.LogMessage(message);
        }

        /// <summary>
        /// Both ShowStatus overloads and HideStatus have empty bodies, so status text and
        /// wait-cursor requests from long operations change nothing on screen.
        /// </summary>
        public void ShowStatus(string status)
        {
        }

        public void ShowStatus(string status, bool showWaitCursor)
        {
        }

        public void HideStatus()
        {
        }

        /// <summary>
        /// Task registration, progress updates and custom data are accepted and ignored, so a
        /// caller gets no visible feedback through this presenter.
        /// </summary>
        public void AddTask(ITask task)
        {

        }

        public void UpdateProgress(TaskInformation taskInformation)
        {

        }
        public void UpdateCustomData(object data)
        {

        }

        /// <summary>
        /// Has no body, so closing the form triggers no cleanup through this controller.
        /// </summary>
        public void OnFormClosing()
        {

        }

        /// <summary>
        /// Has no body, so a request to show the trial dialog displays nothing.
        /// </summary>
        public void ShowTrialDialog()
        {
        }

        /// <summary>
        /// Blocks the calling thread for as long as the wizard is open, because Application.Run
        /// returns only after that form closes.
        /// </summary>
        public void Run()
        {
            // Applies the theme before the wizard is constructed, so the controls the form creates
            // in its constructor use the default theme.
            Program.BrandManager.ApplyDefaultTheme();
            // Creates the acquisition wizard as the main window. The boolean argument is passed
            // through unchanged.
            Form newWindow = new AcquisitionWizard(true);
            // Stores the form before starting the loop, so code running inside the loop can reach
            // it through SynchronizeInvoke and MessageBoxParentWindow.
            _mainView = newWindow;
            // Starts the message loop with this form as the main form, and closing it ends the
            // loop.
            Application.Run(newWindow);
        }

        /// <summary>
        /// Reports true only on the first call that finds the product's registry key with no stored
        /// "RunnedOnce" value, and it records that value so later calls report false. The work runs
        /// through ExceptionHelper.SafeUIHandler, and the lambda writes the captured isFirstRun
        /// local that is returned afterwards.
        /// </summary>
        private static bool IsFirstApplicationRun()
        {
            bool isFirstRun = false;
            EvidenceCenter.Base.Helpers.ExceptionHelper.SafeUIHandler(() =>
            {
                // Opens the product key under HKEY_CURRENT_USER with write access, which is needed
                // because SetValue is called on it. The key path comes from the brand manager.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Program.BrandManager.ProductKey, true))
                {
                    // If the product key does not exist, nothing is created and isFirstRun stays
                    // false. A missing key is therefore never counted as a first run.
                    if (key == null)
                    {
                        return;
                    }
                    // An absent value yields the default 0, which takes the first-run branch. The
                    // cast expects a DWORD, so a value stored as another type throws
                    // InvalidCastException before isFirstRun is set.
                    int runnedOnce = (int)key.GetValue("RunnedOnce", 0);
                    if (runnedOnce == 0)
                    {
                        // Writes the flag before the result is set. Once this write succeeds,
                        // every later call sees 1 and returns false.
                        key.SetValue("RunnedOnce", 1);
                        isFirstRun = true;
                    }
                }
            }
            );

            // Returns false when the key is missing, the flag is already set, or an exception
            // stopped the lambda before the assignment.
            return isFirstRun;
        }

        /// <summary>
        /// Gives the moment one calendar month before the given expiration.
        /// </summary>
        private DateTime GetLicenseExpirationNotificationTime(DateTime licenseExpirationDate)
        {
            // AddMonths keeps the day of the month and clamps it to the length of the target
            // month. For example, the 31st of a month whose previous month has 30 days becomes the
            // 30th of that previous month, and the time of day is kept.
            return licenseExpirationDate.AddMonths(-1);
        }
    }
}
