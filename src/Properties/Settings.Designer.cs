// The program's settings (user scope saved per user, application scope read from App.config),
// written in the form of the settings designer's generated class.
namespace TelviMex.Properties
{
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("192, 192, 192")]
        public System.Drawing.Color CorFundo
        {
            get { return ((System.Drawing.Color)(this["CorFundo"])); }
            set { this["CorFundo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Fixo
        {
            get { return ((bool)(this["Fixo"])); }
            set { this["Fixo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Hidden
        {
            get { return ((bool)(this["Hidden"])); }
            set { this["Hidden"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int PosicaoX
        {
            get { return ((int)(this["PosicaoX"])); }
            set { this["PosicaoX"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int PosicaoY
        {
            get { return ((int)(this["PosicaoY"])); }
            set { this["PosicaoY"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SempreVisivel
        {
            get { return ((bool)(this["SempreVisivel"])); }
            set { this["SempreVisivel"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("260")]
        public int TamanhoAltura
        {
            get { return ((int)(this["TamanhoAltura"])); }
            set { this["TamanhoAltura"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("280")]
        public int TamanhoLargura
        {
            get { return ((int)(this["TamanhoLargura"])); }
            set { this["TamanhoLargura"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double ValorOpacity
        {
            get { return ((double)(this["ValorOpacity"])); }
            set { this["ValorOpacity"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ArquivosAbertosEmFormularios
        {
            get { return ((string)(this["ArquivosAbertosEmFormularios"])); }
            set { this["ArquivosAbertosEmFormularios"] = value; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("chave-local")]
        public string ChaveService
        {
            get { return ((string)(this["ChaveService"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string CodigoUsuario
        {
            get { return ((string)(this["CodigoUsuario"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30000")]
        public int Timeout
        {
            get { return ((int)(this["Timeout"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("clientes.xml")]
        public string NomeArquivoCliente
        {
            get { return ((string)(this["NomeArquivoCliente"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("exe,bat,com,msi")]
        public string ExtensoesNaoAutorizadas
        {
            get { return ((string)(this["ExtensoesNaoAutorizadas"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int TamanhoAutorizado
        {
            get { return ((int)(this["TamanhoAutorizado"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CdTipoDocObrigatorio
        {
            get { return ((string)(this["CdTipoDocObrigatorio"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DsTipoDocObrigatorio
        {
            get { return ((string)(this["DsTipoDocObrigatorio"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CdTipoDocObrigatorioAuxiliar
        {
            get { return ((string)(this["CdTipoDocObrigatorioAuxiliar"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8734/WorkSuite.asmx")]
        public string WorkSuite_TelnelioPublisherWeb_WorkSuite
        {
            get { return ((string)(this["WorkSuite_TelnelioPublisherWeb_WorkSuite"])); }
        }
    }
}
