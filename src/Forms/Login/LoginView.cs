/*
 * Logs in with the code typed into the masked text box. A successful authorize request is followed
 * by fetching the member, which is stored in BpApplication.LoginMember before the form closes with
 * DialogResult.OK. A rejected code or any exception leaves the form open and shows one matching
 * message through MessageService. IsBusy disables the inputs for the whole attempt and is always
 * cleared in finally.
 */
using BpDownloader.BpDownloaderException;
using BpDownloader.Commons;
using BpDownloader.Commons.MessageService;
using BpDownloader.Commons.Request;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;

namespace BpDownloader.Forms.Login
{
    /// <summary>
    /// ログインフォーム。認証コードでログインし、成功したらログインメンバーを取得して閉じます。
    /// </summary>
    public partial class LoginView : Form, ILoginView
    {
        private IAuthorizeRequest authorizeRequest;

        private IResourceRequest resourceRequest;

        private bool isBusy;

        public LoginView(IAuthorizeRequest authorizeRequest, IResourceRequest resourceRequest)
        {
            this.InitializeComponent();

            this.authorizeRequest = authorizeRequest;
            this.resourceRequest = resourceRequest;
            // Message boxes are the default; the public setter lets another IMessageService
            // replace it after construction.
            this.MessageService = new MessageBoxService();
        }

        #region プロパティ

        public IMessageService MessageService { get; set; }

        /*
         * 認証コード
         */
        public string AuthCode
        {
            get
            {
                return this.textBoxAuthCode.Text;
            }
            set
            {
                this.textBoxAuthCode.Text = value;
            }
        }

        /*
         * 通信中はコントロールを操作できなくします
         */
        public bool IsBusy
        {
            get
            {
                return this.isBusy;
            }
            set
            {
                // Disabling both controls while awaiting stops a second click from starting an
                // overlapping Login.
                this.isBusy = value;
                this.textBoxAuthCode.Enabled = !value;
                this.buttonLogin.Enabled = !value;
            }
        }

        public bool IsLogin { get; set; }

        #endregion

        /// <summary>
        /// 認証コードでログインし、成功したらログインメンバーを設定してOKで閉じます。
        /// </summary>
        public async Task Login()
        {
            this.IsBusy = true;
            try
            {
                // A false result means the code was rejected: a warning is shown and the form
                // stays open for another try.
                if (await this.authorizeRequest.Login(this.AuthCode))
                {
                    // The presenters read LoginMember right after this modal dialog closes.
                    BpApplication.LoginMember = await this.resourceRequest.GetMember();
                    this.IsLogin = true;
                    // Setting DialogResult on a form shown modally closes it.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    this.ShowLoginFailedMessage();
                }
            }
            catch (IllegalPasswordMissCountException)
            {
                this.IllegalPasswordMissCount();
            }
            catch (HttpRequestException)
            {
                // A connection failure and a cancelled task, which is how an HttpClient timeout
                // surfaces, both get the same server-unreachable message.
                this.ShowServerUnConnectedMessage();
            }
            catch (TaskCanceledException)
            {
                this.ShowServerUnConnectedMessage();
            }
            catch (XmlException)
            {
                this.ShowXmlParseFailure();
            }
            catch (Exception ex)
            {
                // Only unexpected exceptions are logged; the specific cases above just show a
                // message.
                BpApplication.Log.Error(ex.Message, ex);
                this.ShowExceptionMessage();
            }
            finally
            {
                // Runs on every path, including after a successful close, so the controls are
                // re-enabled.
                this.IsBusy = false;
            }
        }

        #region メッセージ

        public void ShowLoginFailedMessage()
        {
            this.MessageService.ShowMessage("認証コードが正しくありません。", "ログイン", MessageBoxIcon.Warning);
        }

        public void ShowServerUnConnectedMessage()
        {
            this.MessageService.ShowMessage("サーバに接続できませんでした。ネットワークの状態を確認してください。", "ログイン", MessageBoxIcon.Error);
        }

        public void ShowXmlParseFailure()
        {
            this.MessageService.ShowMessage("サーバから受信したデータを読み取れませんでした。", "ログイン", MessageBoxIcon.Error);
        }

        public void ShowExceptionMessage()
        {
            this.MessageService.ShowMessage("予期しないエラーが発生しました。", "ログイン", MessageBoxIcon.Error);
        }

        public void IllegalPasswordMissCount()
        {
            this.MessageService.ShowMessage("認証コードの入力間違いが上限に達しました。しばらくしてから再度ログインしてください。", "ログイン", MessageBoxIcon.Error);
        }

        #endregion

        #region イベント

        /*
         * ログインボタンを押した際に呼ばれます
         */
        private async void buttonLogin_Click(object sender, EventArgs e)
        {
            // The handler is async void, but Login catches every exception thrown inside its try
            // block.
            await this.Login();
        }

        #endregion
    }
}
