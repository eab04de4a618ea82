// Client of the WorkSuite web service (SOAP 1.1, document/literal, namespace http://tempuri.org/),
// in the form of a generated web reference, with only the calls the program makes. Its address is
// the setting WorkSuite_TelnelioPublisherWeb_WorkSuite.
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace TelviMex.TelnelioPublisherWeb
{
    /// <summary>
    /// The object array handed to Invoke is matched, position by position, to the parameters of the
    /// method named by the string. That method must be in this class and carry SoapDocumentMethod,
    /// because the proxy takes the message layout from it. This is why each Async method passes its
    /// synchronous twin's name.
    /// </summary>
    [WebServiceBinding(Name = "WorkSuiteSoap", Namespace = "http://tempuri.org/")]
    public class WorkSuite : SoapHttpClientProtocol
    {
        public WorkSuite()
        {
            // The address is read from the settings when each client is built. A client already
            // made keeps its Url until that property is set again.
            this.Url = TelviMex.Properties.Settings.Default.WorkSuite_TelnelioPublisherWeb_WorkSuite;
        }

        /// <summary>
        /// Each of these events is raised from the callback of its Async method. getDocumento,
        /// MarcarLancamentoImpresso and InsereErro have no Async form or event.
        /// </summary>
        public event VerificaMostraCnpjCompletedEventHandler VerificaMostraCnpjCompleted;
        public event RetCnpjCompletedEventHandler RetCnpjCompleted;
        public event RetTipoDocumentoCompletedEventHandler RetTipoDocumentoCompleted;
        public event ValidaPublicacaoCompletedEventHandler ValidaPublicacaoCompleted;
        public event PublicaArquivoCompletedEventHandler PublicaArquivoCompleted;
        public event getLancamentoParaImprimirCompletedEventHandler getLancamentoParaImprimirCompleted;

        /// <summary>
        /// The URI in the attribute is sent as the SOAPAction header of the request.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/VerificaMostraCnpj")]
        public bool VerificaMostraCnpj(string referencia, string cdGrupo, string chave)
        {
            // Invoke returns the return value first, followed by any out values, so [0] is the
            // result. An error answer from the service is thrown as an exception, not returned.
            return (bool)this.Invoke("VerificaMostraCnpj", new object[] { referencia, cdGrupo, chave })[0];
        }

        public void VerificaMostraCnpjAsync(string referencia, string cdGrupo, string chave)
        {
            // InvokeAsync gives its callback an InvokeCompletedEventArgs, which the cast relies
            // on. The callback is posted to the SynchronizationContext current when the call
            // started, so a call made from a form's thread raises the event on that thread.
            this.InvokeAsync("VerificaMostraCnpj", new object[] { referencia, cdGrupo, chave }, arg =>
            {
                // With no handler attached, the answer and any error it carries are dropped
                // unseen.
                if (VerificaMostraCnpjCompleted != null)
                    VerificaMostraCnpjCompleted(this, new VerificaMostraCnpjCompletedEventArgs((InvokeCompletedEventArgs)arg));
            }, null);
        }

        [SoapDocumentMethod("http://tempuri.org/RetCnpj")]
        public string RetCnpj(string cdGrupo, string cnpj, string chave)
        {
            // The order here is cdGrupo, cnpj, chave. VerificaMostraCnpj puts chave last after
            // referencia and cdGrupo. Each array must follow its own method's parameter list.
            return (string)this.Invoke("RetCnpj", new object[] { cdGrupo, cnpj, chave })[0];
        }

        public void RetCnpjAsync(string cdGrupo, string cnpj, string chave)
        {
            this.InvokeAsync("RetCnpj", new object[] { cdGrupo, cnpj, chave }, arg =>
            {
                if (RetCnpjCompleted != null)
                    RetCnpjCompleted(this, new RetCnpjCompletedEventArgs((InvokeCompletedEventArgs)arg));
            }, null);
        }

        [SoapDocumentMethod("http://tempuri.org/RetTipoDocumento")]
        public string RetTipoDocumento(string referencia, string chave)
        {
            return (string)this.Invoke("RetTipoDocumento", new object[] { referencia, chave })[0];
        }

        public void RetTipoDocumentoAsync(string referencia, string chave)
        {
            this.InvokeAsync("RetTipoDocumento", new object[] { referencia, chave }, arg =>
            {
                if (RetTipoDocumentoCompleted != null)
                    RetTipoDocumentoCompleted(this, new RetTipoDocumentoCompletedEventArgs((InvokeCompletedEventArgs)arg));
            }, null);
        }

        [SoapDocumentMethod("http://tempuri.org/ValidaPublicacao")]
        public string ValidaPublicacao(string referencia, string cnpj, string razaoSocial, string transporte,
            bool tipoDocUnico, string chave, string tipoDocumento, string[] arquivos)
        {
            // Eight values, in the order of the parameter list. Swapping two strings in this array
            // still compiles but sends each value under the other's element name.
            return (string)this.Invoke("ValidaPublicacao", new object[] { referencia, cnpj, razaoSocial, transporte, tipoDocUnico, chave, tipoDocumento, arquivos })[0];
        }

        public void ValidaPublicacaoAsync(string referencia, string cnpj, string razaoSocial, string transporte,
            bool tipoDocUnico, string chave, string tipoDocumento, string[] arquivos)
        {
            this.InvokeAsync("ValidaPublicacao", new object[] { referencia, cnpj, razaoSocial, transporte, tipoDocUnico, chave, tipoDocumento, arquivos }, arg =>
            {
                if (ValidaPublicacaoCompleted != null)
                    ValidaPublicacaoCompleted(this, new ValidaPublicacaoCompletedEventArgs((InvokeCompletedEventArgs)arg));
            }, null);
        }

        [SoapDocumentMethod("http://tempuri.org/PublicaArquivo")]
        public string PublicaArquivo(string chave, string usuario, string tipoDocumento, string referencia,
            string cliente, string nomeArquivo, bool icms, bool notaFiscal, byte[] arquivo)
        {
            // The whole file travels as byte[], which the XML serializer writes as base64 text
            // inside the request. The request is therefore about a third larger than the file, and
            // all of it is in memory.
            return (string)this.Invoke("PublicaArquivo", new object[] { chave, usuario, tipoDocumento, referencia, cliente, nomeArquivo, icms, notaFiscal, arquivo })[0];
        }

        public void PublicaArquivoAsync(string chave, string usuario, string tipoDocumento, string referencia,
            string cliente, string nomeArquivo, bool icms, bool notaFiscal, byte[] arquivo)
        {
            this.InvokeAsync("PublicaArquivo", new object[] { chave, usuario, tipoDocumento, referencia, cliente, nomeArquivo, icms, notaFiscal, arquivo }, arg =>
            {
                if (PublicaArquivoCompleted != null)
                    PublicaArquivoCompleted(this, new PublicaArquivoCompletedEventArgs((InvokeCompletedEventArgs)arg));
            }, null);
        }

        [SoapDocumentMethod("http://tempuri.org/getLancamentoParaImprimir")]
        public string[] getLancamentoParaImprimir(string chave, string usuario)
        {
            // The answer's list of string elements is read back as an array, and element 0 of
            // Invoke's result is that array.
            return (string[])this.Invoke("getLancamentoParaImprimir", new object[] { chave, usuario })[0];
        }

        public void getLancamentoParaImprimirAsync(string chave, string usuario)
        {
            this.InvokeAsync("getLancamentoParaImprimir", new object[] { chave, usuario }, arg =>
            {
                if (getLancamentoParaImprimirCompleted != null)
                    getLancamentoParaImprimirCompleted(this, new getLancamentoParaImprimirCompletedEventArgs((InvokeCompletedEventArgs)arg));
            }, null);
        }

        /// <summary>
        /// The return attribute makes the answer's text be read as base64 and decoded into the
        /// document's bytes.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/getDocumento")]
        [return: System.Xml.Serialization.XmlElement(DataType = "base64Binary")]
        public byte[] getDocumento(string chave, string codigo)
        {
            return (byte[])this.Invoke("getDocumento", new object[] { chave, codigo })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/MarcarLancamentoImpresso")]
        public void MarcarLancamentoImpresso(string chave, string processo)
        {
            // Nothing is returned, yet an error answer still throws, so the caller learns that the
            // mark was not made.
            this.Invoke("MarcarLancamentoImpresso", new object[] { chave, processo });
        }

        [SoapDocumentMethod("http://tempuri.org/InsereErro")]
        public void InsereErro(string chave, string erro)
        {
            // Global.InsereErro calls this. When it throws, the caller shows the report in
            // radErro.
            this.Invoke("InsereErro", new object[] { chave, erro });
        }
    }

    /// <summary>The answer of an asynchronous call: Result throws the call's error, if any.</summary>
    public class WorkSuiteCompletedEventArgs<T> : AsyncCompletedEventArgs
    {
        /// <summary>
        /// The answer's values, kept apart from the base class so that Result can check for an
        /// error before reading them.
        /// </summary>
        private readonly object[] results;

        /// <summary>
        /// Hands the error, the cancellation flag and the user state to AsyncCompletedEventArgs,
        /// whose RaiseExceptionIfNecessary reads them.
        /// </summary>
        internal WorkSuiteCompletedEventArgs(InvokeCompletedEventArgs args)
            : base(args.Error, args.Cancelled, args.UserState)
        {
            this.results = args.Results;
        }

        public T Result
        {
            get
            {
                // If the call failed, this throws a TargetInvocationException with the error
                // inside it. If the call was cancelled, it throws InvalidOperationException.
                // Either way results, which may then hold no value, is never read.
                this.RaiseExceptionIfNecessary();
                // Element 0 is the return value. The cast must match T: bool for
                // VerificaMostraCnpj, string[] for getLancamentoParaImprimir.
                return (T)this.results[0];
            }
        }
    }

    /// <summary>
    /// Each subclass below only fixes T to its method's return type, so a handler gets a typed
    /// Result with no cast.
    /// </summary>
    public class VerificaMostraCnpjCompletedEventArgs : WorkSuiteCompletedEventArgs<bool>
    {
        internal VerificaMostraCnpjCompletedEventArgs(InvokeCompletedEventArgs args) : base(args) { }
    }

    public class RetCnpjCompletedEventArgs : WorkSuiteCompletedEventArgs<string>
    {
        internal RetCnpjCompletedEventArgs(InvokeCompletedEventArgs args) : base(args) { }
    }

    public class RetTipoDocumentoCompletedEventArgs : WorkSuiteCompletedEventArgs<string>
    {
        internal RetTipoDocumentoCompletedEventArgs(InvokeCompletedEventArgs args) : base(args) { }
    }

    public class ValidaPublicacaoCompletedEventArgs : WorkSuiteCompletedEventArgs<string>
    {
        internal ValidaPublicacaoCompletedEventArgs(InvokeCompletedEventArgs args) : base(args) { }
    }

    public class PublicaArquivoCompletedEventArgs : WorkSuiteCompletedEventArgs<string>
    {
        internal PublicaArquivoCompletedEventArgs(InvokeCompletedEventArgs args) : base(args) { }
    }

    public class getLancamentoParaImprimirCompletedEventArgs : WorkSuiteCompletedEventArgs<string[]>
    {
        internal getLancamentoParaImprimirCompletedEventArgs(InvokeCompletedEventArgs args) : base(args) { }
    }

    /// <summary>
    /// One delegate per event. They differ only in the type of e.
    /// </summary>
    public delegate void VerificaMostraCnpjCompletedEventHandler(object sender, VerificaMostraCnpjCompletedEventArgs e);
    public delegate void RetCnpjCompletedEventHandler(object sender, RetCnpjCompletedEventArgs e);
    public delegate void RetTipoDocumentoCompletedEventHandler(object sender, RetTipoDocumentoCompletedEventArgs e);
    public delegate void ValidaPublicacaoCompletedEventHandler(object sender, ValidaPublicacaoCompletedEventArgs e);
    public delegate void PublicaArquivoCompletedEventHandler(object sender, PublicaArquivoCompletedEventArgs e);
    public delegate void getLancamentoParaImprimirCompletedEventHandler(object sender, getLancamentoParaImprimirCompletedEventArgs e);
}
