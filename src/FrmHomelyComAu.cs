/*
 * Drives a WinForms browser form that runs a scrape session inside an embedded WebView2 control.
 * On load it starts the WebView2 core, opens a DevTools context on it, installs URL filters from
 * the session config and, if the saved session is still marked as running, picks the run back up.
 * The Proses button switches between two states: InitStatesButton locks the inputs, starts the
 * save timers and calls ScrapeDetails, while AfterProcess unlocks the inputs, stops the timers and
 * saves the session. Session.IsProcessing and Session.LastProcess are the shared flags that decide
 * which state a click or a load leads to.
 */
using AngleSharp;
using Mapster;
using Microsoft.Web.WebView2.Core;
using Sunny.UI;
using System;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using WebView2.DevTools.Dom;
using Timer = System.Windows.Forms.Timer;

namespace Obsalin
{
    public partial class FrmHomelyComAu : FrmWithCallBack
    {
        /// <summary>
        /// Seconds left in the countdown that ShowWaiting starts; TimerWaiting_Tick lowers it and
        /// shows each new value in the Waiting label.
        /// </summary>
        private int waitingSeconds;

        public FrmHomelyComAu(AppSession session) : base(session)
        {
            // ToolName is read from Text only after InitializeComponent has run, so it gets the
            // caption that the designer code sets.
            InitializeComponent();
            ToolName = Text;
        }

        /// <summary>
        /// This is an async void event handler, so any exception from the awaits reaches the form's
        /// message loop instead of a caller. CoreWebView2 is null until EnsureCoreWebView2Async
        /// finishes, which is why the DevTools context is created only after that await. Filters
        /// are installed before InitStatesButton so that a resumed run already has them in place.
        /// </summary>
        private async void FrmHomelyComAu_Load(object sender, EventArgs e)
        {
            await Browser.WebView.EnsureCoreWebView2Async();
            // Driver holds the DevTools context for the rest of the form's life; it is assigned
            // here and nowhere else in this class.
            Driver = await Browser.WebView.CoreWebView2.CreateDevToolsContextAsync();
            InitFilterUrl();
            InitStatesButton();
        }

        /// <summary>
        /// Acts as a Start/Stop toggle that depends on Session.IsProcessing, which InitStatesButton
        /// sets to true and AfterProcess sets to false.
        /// </summary>
        private void BtnProses_Click(object sender, EventArgs e)
        {
            if (Session.IsProcessing)
            {
                // Stopping goes through AfterProcess, which puts the controls back and saves the
                // session.
                StopScrape();
            }
            else
            {
                // Starting does not scrape here directly: it marks the session as running, and
                // InitStatesButton sees that mark and does the start-up work. A form that loads a
                // session saved with this value goes down the same path.
                Session.LastProcess = "RUNNING";
                InitStatesButton();
            }
        }

        /// <summary>
        /// Forwards to ScrapeDetails with no arguments, so the scrape works only from the current
        /// session and form state.
        /// </summary>
        private void GetDetail()
        {
            ScrapeDetails();
        }

        private void StopScrape()
        {
            AfterProcess();
        }

        /// <summary>
        /// Shows a countdown in the Waiting label and starts TimerWaiting, whose ticks count it
        /// down. For example, ShowWaiting(3) shows 3, then the ticks show 2, 1 and 0, and the
        /// countdown stops at 0. For ShowWaiting(0), the label shows 0, the first tick lowers it to
        /// -1, and that tick stops it.
        /// </summary>
        private void ShowWaiting(int seconds)
        {
            waitingSeconds = seconds;
            Waiting.Text = seconds.ToString();
            Waiting.Visible = true;
            TimerWaiting.Start();
        }

        private void TimerWaiting_Tick(object sender, EventArgs e)
        {
            waitingSeconds--;
            Waiting.Text = waitingSeconds.ToString();
            // The check is <= rather than == so that a start value of zero or less still ends on
            // the first tick.
            if (waitingSeconds <= 0) StopWaiting();
        }

        /// <summary>
        /// Saves the session each time this timer fires. InitStatesButton enables the timer when a
        /// run starts and AfterProcess disables it when the run ends.
        /// </summary>
        private void timerSaveSetting_Tick(object sender, EventArgs e)
        {
            SaveSession(false);
        }

        /// <summary>
        /// BtnContinue is hidden whatever the session state. All the remaining work happens only
        /// when LastProcess is "RUNNING"; for any other value the method changes nothing else.
        /// </summary>
        private void InitStatesButton()
        {
            BtnContinue.Visible = false;
            if (Session.LastProcess == "RUNNING")
            {
                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                // The inputs that set up a run are locked here so they cannot change while it is
                // going; AfterProcess unlocks them again.
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;
                Progres.Visible = true;
                BtnExportToExcel.Visible = false;
                // Setting IsProcessing is what makes the next click on BtnProses go to StopScrape.
                Session.IsProcessing = true;
                Session.IsStopScroll = true;
                // The button's caption becomes the configured Stop text, and AfterProcess sets it
                // back to the Start text.
                BtnProses.Text = BaseConfig<CT>.Current.Stop;
                BtnProses.Enabled = true;
                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;
                // GetDetail is called last, after the UI is locked and the timers are running, so
                // that the periodic saves cover the whole scrape.
                GetDetail();
            }
        }

        /// <summary>
        /// Stops the timer before hiding the label, so no later tick changes a label that is
        /// already hidden.
        /// </summary>
        private void StopWaiting()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }

        /// <summary>
        /// A null or empty FilterUrls adds no filters.
        /// </summary>
        private void InitFilterUrl()
        {
            if(!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
            {
                // The text is split on "\n" with StringSplitOptions.None, so blank lines are kept
                // as empty entries and CRLF text leaves a trailing '\r' on each entry. For
                // example, "a\n\nb" becomes ["a", "", "b"].
                var urls = Session.Cfg.FilterUrls.Split("\n", StringSplitOptions.None);
                // CoreWebView2WebResourceContext.All makes the filters apply to every kind of
                // resource request, not only to documents.
                Browser.InitFilterUrl(urls, CoreWebView2WebResourceContext.All);
            }
        }

        /// <summary>
        /// Returns the form to its idle state: it clears both session flags, enables the inputs and
        /// puts back the Start caption.
        /// </summary>
        private void AfterProcess()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;
            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;
            BtnProses.Text = BaseConfig<CT>.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;
            // The export button is shown only when at least one result has been collected; for
            // zero results it stays hidden.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;
            // LastUpdate is stored in UTC, so comparisons with it do not depend on the machine's
            // time zone.
            Session.LastUpdate = DateTime.UtcNow;
            // The session is saved once more here, after the timers are off, so the final flags
            // and LastUpdate are stored even when no save tick comes after the stop.
            SaveSession(false);
        }

        /// <summary>
        /// Moves the progress control forward by one step; this method does not check the value
        /// against any bound.
        /// </summary>
        private void NextProses()
        {
            Progres.Value += 1;
        }

        #region Obfuscate

        /// <summary>
        /// Each member in this region is a static method with no parameters that returns a fixed
        /// string literal and uses no state of the form.
        /// </summary>
        public static string o9339a4b612cae61bda61565a64fafoe() => "d42ceb6331e6c6426764c45d36ae616e";

        public static string oofb2e12d30dd9fc80a620bf7ea387d6() => "o999d5ffecdbe912e9be81d5993f135c";

        public static string o1b4of17oeb2b80coaa123o53aa3885b() => "o33014e55fac76o25ee5bocco05ao05b";

        public static string f244e907eab056f0324ad1168a1e925a() => "e953aa2fb97627c77c1cd6f7e7ae485d";

        public static string oa41bodf008989787fbb7f3ob0b90f53() => "oa42a6fab8cea8ffcof9od7eo29f14de";

        public static string bd5ac358e769899a41ed8c41ba433423() => "o6ddc41ad511f32cod7boe659of5260f";

        public static string o5c0bde0fe138o0057co77e4e68c4a5d() => "oc1bb5ebe99afo0add1361ebdb0a35od";

        public static string o809def2eeb32c9138fo302a3d9o80od() => "d109d2cb7f89ac355cd973b564c8320a";

        public static string a026eb4b6687397fb201222f01db5358() => "o2fcff19b4baeea8f68e1fa6b7a9feo1";

        public static string ofc84d7c7cd22732b1ce6ecdcf7aoc4c() => "o4a8aadb39ca7fafd28607do8ae4878d";

        public static string aa44bac7f2262170fe9378314fbfd262() => "f02d58f2cd3772068a63c77912152eb9";

        public static string ob7ff209850ee5b788c8c31fo224824d() => "e10ad7959545cf3566ed473896734831";

        public static string e6d6362ae82289bc28556a93f970aaa8() => "o869020ee9b592271a1o9e81048daf00";

        public static string ac78d5a9a12a1b7a88543ff6b8fc7a61() => "oa7aca8ab0o36a4c6fcf007efbc9ab0a";

        public static string oeoa7c5a09ef1ob89bbbdf2442c1a3e1() => "bc3b1de6b19313e048c6aa53d676ebf1";

        public static string oed5749a8c5c49f0o8eb50d2c03e358o() => "of8aced044fdf8ecoe048aaddod73312";

        public static string o564f4279b3obd45dd12341cb59f6270() => "ed536e4fe8bf14e7f7281b8f373d6fc4";

        public static string o40247b2b94c89cec4odf705cooeo015() => "o9d1obefbbceo1a9e3c512b51b3ob6b7";

        public static string o0b05120a6bo382e026d41e57441061a() => "o6off1676fob6o557ba06047oc6585a6";

        public static string o55521e2a499dof6b62d059c85788596() => "o191a6f0e5b7176fbec1f1b2o0a8e9c9";

        public static string oe2c24e15110dbef0b131o985e839051() => "f5b955ea2a53ec9ff4e5b189bd05069b";

        public static string o72bd93e5fa31a3fc42e747a382cd7c2() => "o5adaa0f83o8b2b92575o652b07b0119";

        public static string o836ado2e9682d29b99b8c562bccac9b() => "of6b461c1dao19aff4574d50c3b44790";

        public static string b1c87308ab925259f470997c47133455() => "o7f2acd02dod953330c781d9b1e3b252";

        public static string oe01941648e2833708b382a843d07d83() => "o2e05b5oo0e9642495e49592886ab91b";

        public static string b93c4b01f364f17ebf1a91fca1b67f6e() => "o3e4001152ef31a2fdo45182b24389b7";

        public static string b17be4961bf131a65185edc75c3a13af() => "oabe22f1oo21102583oaab72a3a6c5fb";

        public static string o081bo64be0af9a01a7af94f8b0o2f32() => "edf50b83b68e03590eaa09adfa9e2808";

        public static string o6e806odoaa669764b14a5cd37c770f0() => "o2ed1ab1094oof7odoofo2o92c38oo37";

        public static string o11929079d7odda22478o0oc3e8f312a() => "a15e0074ec608f63baf137cebb459650";

        public static string eb83791858a62f90c28800f6cfbaec26() => "o1f6bb01c9cd35a336d9a6d007d5eff5";

        public static string acc525de799e2b1ee19c6c3a40c95c87() => "f7b6c58192afcc1b94756417a3e7fdd0";

        public static string oa19a8f18c7f01acbe2bo982493f4876() => "ada70a4e4d098cbcae7ba41d45cda5b5";

        public static string o1a7355fc07753d1a549abo89a8fb0a3() => "bf0021123918d1deedf33cf9040ff206";

        public static string ooe91817o586af89381o879oae80afco() => "e368493d3d0caa888cf006a4deab2630";

        public static string cb94b0b4fabc47d609f9527724f64ee5() => "d979cd374c03cff612247e860a496e26";

        public static string b77eace66ccabcb3c5805086fb9807cb() => "b1f9465c1a235339ad85e35d5f3b8b12";

        public static string o6d3d044949673806b41a692de9eo2e9() => "f87d49f435c9678a88a13a566578715b";

        public static string o17c0a14a6b7ef435376ec3eoc2c6e6b() => "o055708cfe7482e0c841c1f29ob7b8d5";

        public static string aa7e1ed7df139d67fa9f208572a57cbc() => "o753ccb847df16632c4efob76e9d2328";

        public static string of2b22bc6c413o5154e4fda9b9oee9d7() => "a3ee5f13021bf43caef3803dd14f7b98";

        public static string e900bd40da2912101fc250b7c0d90252() => "oe382o07e71141afcb8o1od35oec4de4";

        public static string bdc5fbf3b8bd2a6b9c659759cbbb3ab2() => "oc00b7917b21ab6597do4427efdae77d";

        public static string odfdae9bed479e239fdf292eod443a5d() => "adce523ae56eec36e529a263a05126da";

        public static string e35c8d957e1d143045e0b22e30ea8f96() => "eb356dd78a7fafbd97448b51edd7dc17";

        public static string o5e5o6da8d8o3f6c442945250c850fd1() => "o9b8ffco0273fa99bc2cc7905d27359c";

        public static string o30b4fbc2536o3f81bo90533e8e9585e() => "f2ff2bf8c39ab4184f188f2a07a89f7b";

        public static string a572438bbc1cc7fd90da681798414a62() => "b1713e2b804bd4b2eb4f2642d88790da";

        public static string f2bc3375e115b523e97f496e6281344f() => "afd255f9c61d452515735ffb9c6f6d4e";

        public static string ooea69cdf4c6d0e2499989e0a4fcdc5e() => "o133a89ec0fe9fccf1f60766o0oaab77";

        public static string dc78a93de7957f88ba811062d9242f39() => "oa30f6bbc250ac54e282a0242ea93da1";

        public static string b89711cffb33f2053c7665cd628149f5() => "fd6a0c1a159c62f7027e4845b455b35d";

        public static string c24f475653360e95961a9e4f7b9090af() => "o17a9o0o2900dfebob906d055b039215";

        public static string a99db567d5bd06f8fe2e4d27fd375d19() => "off68bo96oe95bofo1eb9d327653156f";

        public static string oeacb8d62e3acc37co5a5d837c10298c() => "eeb7daff56b12a792cce5a84d087391e";

        public static string o6d9df62b9b0dbe7464a3b3o739d22f9() => "db074642c2916f0061c61e356a4e0e17";

        public static string c1e7af8cf4035a823d498a23049724c4() => "o6332e5o002ab29ococ06oo6o33bcdoc";

        public static string o043a0320380536d3odd43a66ococ6aa() => "d74b454947703e7a9f2576747e4b4937";

        public static string o1b5853d0f3e63e18f36b3b2e08d5oo0() => "cec64e2470a4696ae45283ab97987ee2";

        public static string c42b8d450dd6688e70ff14d0933ae61e() => "o7cdb39bd314418o1ab9b31afde9a684";

        public static string c9396c90e72413b3e3570b846bcff047() => "d456336f82d000333498a0907b5d4270";

        public static string o1022b69cf5c0f6e3d4a9941c2afaad0() => "of9o89121cdo089379b9989c966baf8d";

        public static string dab22275346e0c44600b3d82ac5c2752() => "d6ec1a4a94bf2e32db790b346b101b13";

        public static string aab3ad45743a67114dae6cd531fee9c3() => "ocdfoe4963dad7ade4b6f74eod70ead9";

        public static string ob47330c1733c3ff7e63bbe300c0284e() => "o4f0eeb0c54f00d4a922349e5576fbe3";

        public static string ofbb9ab537b4b9e99d263obb3090e399() => "o5e7e877eb42b558871f817o27f5e266";

        public static string o636o5o5d8b4fa266a05cc420o35da6b() => "acaaac83a46a49849a84b6b1931ffc09";

        public static string o5e6b091d33d5od89fda2567967ecd90() => "o442b2d2258aa2aoe4o565ef0258fo95";

        public static string o9b43a9c6c25dbbeo8360e97586o84dc() => "ob0f1bco08aacce820e6df480eco5614";

        public static string d6bd10929c3a6d9e87cc251863562785() => "o986cef03oceee2b419cfd2885oe6814";

        public static string of7e2bfb4a26f290ed89910ca3c12b7a() => "o699dc7o637addaf6b3b8882de3ddcb5";

        public static string ae22ad26982515f86b378d1f39da37e5() => "o43c471c7o0o0f0dooob7be466a7b73d";

        public static string o240e713f584773c24e816cb3d41c34d() => "ec265508404b010fa26e4550c45ff071";

        public static string oofc279b94a02c816c9c6fe748682278() => "o5a7o5287b7b1bcfad46014c8doe50e8";

        public static string f1048f7ade04f733ca22dab6b01dca8b() => "o87b3ofb1bd55aaeo57f7ba88ab65oco";

        public static string f0aab6421b54f183eedfb2b72efa5617() => "oac5fd1b77a2f2af21df8o8effod198c";

        public static string f6146acaea67fb88d41f7df40dd7d894() => "ocfc702co22c40od7oeacd83c40ea834";

        public static string c220d1e9ce49f7e688fadc0f2d92c865() => "o772885ad232a9do7297f73f1f5o8e2a";

        public static string o2d6ob4of0eo2e52e295388d79b3cf4o() => "cce9f7a8292a1ad1f761945254c407ac";

        public static string obe47caed1ad099d1ed1o96dfb089066() => "off7f7e85696dddo9eb16a790d0ff498";

        public static string e1eeaa408b163d0b6e48cce78468790f() => "ce737893b2709c3688b931b2ebe939e4";

        public static string o602f72f2b7oe074e60obe9aooddf9b0() => "o1ba60d699891oc0ea4cc4fa8c8bedca";

        public static string o1c11a639a9f357bof5565fe1ff77045() => "oo9b2274b04o89ae02d6a29c440b1ca0";

        public static string oc082d7o701ba480f167c9eb9cee823c() => "b2525b185f5371fa192b003bd7ca0e44";

        public static string oc1e23o2dc57aa9o614a14155212fao9() => "oo323dfc6fa73b9355e26166c8f561ef";

        public static string a81f44665d809aee606c524cff49418b() => "o3aeb1ba3be9b9d2d3134c0c957fffo7";

        public static string o8c6c7f081f2e9059828f3b8680od658() => "b3c912f2860fee4835333501bc97dc38";

        public static string o82ca6efd515cc94be6dbeb7800o8660() => "d7ab20314eb1141c24ca883dc48cbd0d";

        public static string e1774f68b1d2ae66068f9a4354d4ff76() => "oeoe8f98e299efc94ae46bo9ebo2da3e";

        public static string c0b061199fd15c188ae70aa517a5c4dc() => "of0a5db9337bdo76docd96f117c62ca0";

        public static string b76261ddf26b7a4b013220774dd2b814() => "o80dc0a48db33e5a9757e53a0c09d8c6";

        public static string f5d0503ab46bd289879f202e5899c2ca() => "o4952ec89876e160ce62b1bcbf9e1f19";

        public static string efd6b3b160b425991203ec00c9bd57ec() => "od8b52757ade8f4e4f0c1b503abf870e";

        public static string obdob5ae8c12697d1dccf6ob8f281o7e() => "oc9b62o9fddb8089ad7eba8c4o663o95";

        public static string o8fo994ba619883cb188f4df0d92a16c() => "o6c5ee89fa649o9a9a77841b35807c49";

        /// <summary>
        /// Like the rest of the region, this returns a constant and has no side effects.
        /// </summary>
        public static string oe2dc550047358151d0o4253da859713() => "o19ca1c544f84648138a68a06b808f83";

        #endregion
    }
}
