// Stand-in for the WorkSuite web service, which cannot be had here: a small HttpListener program on
// this machine answering the SOAP 1.1 calls that the client makes (document/literal, namespace
// http://tempuri.org/), from the seed DataSet XML seed.xml. What is published (the files and their
// entries, lancamentos.xml) and the error log (erros.log) are kept in a data folder, so what is
// published is what the print form lists, downloads and marks printed; a GET of
// CapaProcesso.aspx?processo=... answers the process's cover page.
// Usage: mono WorkSuite.exe [prefix, http://127.0.0.1:8734/] [data folder, dados] [chave, chave-local]
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;
using i9.i9Crypto;

namespace WorkSuite
{
    class Program
    {
        const string Ns = "http://tempuri.org/";
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        static DataSet seed = new DataSet();
        static DataTable lancamentos = new DataTable("lancamento");
        static string dados;
        static string chaveServico;

        static void Main(string[] args)
        {
            string prefixo = args.Length > 0 ? args[0] : "http://127.0.0.1:8734/";
            dados = args.Length > 1 ? args[1] : "dados";
            chaveServico = args.Length > 2 ? args[2] : "chave-local";
            Directory.CreateDirectory(Path.Combine(dados, "arquivos"));
            seed.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.xml"));

            if (File.Exists(Path.Combine(dados, "lancamentos.xml")))
                lancamentos.ReadXml(Path.Combine(dados, "lancamentos.xml"));
            else
            {
                lancamentos.Columns.Add("codigo", typeof(int));
                foreach (string coluna in new[] { "referencia", "tipo", "descricao", "nome", "usuario", "cliente" })
                    lancamentos.Columns.Add(coluna);
                foreach (string coluna in new[] { "icms", "nota_fiscal", "impresso" })
                    lancamentos.Columns.Add(coluna, typeof(bool));
            }

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefixo);
            listener.Start();
            Console.WriteLine("WorkSuite em " + prefixo + ", dados em " + Path.GetFullPath(dados));
            while (true)
                Atende(listener.GetContext());
        }

        static void Atende(HttpListenerContext ctx)
        {
            if (ctx.Request.HttpMethod == "GET")
            {
                CapaProcesso(ctx);
                return;
            }
            string corpo;
            try
            {
                XmlDocument req = new XmlDocument();
                req.Load(ctx.Request.InputStream);
                XmlElement chamada = req.GetElementsByTagName("Body", SoapNs)[0].ChildNodes.OfType<XmlElement>().First();
                Func<string, string> p = nome => chamada[nome, Ns] == null ? "" : chamada[nome, Ns].InnerText;
                if (p("chave") != chaveServico)
                    throw new Exception("Chave inválida");
                string metodo = chamada.LocalName;
                corpo = "<" + metodo + "Response xmlns=\"" + Ns + "\">" + Responde(metodo, chamada, p) + "</" + metodo + "Response>";
            }
            catch (Exception e)
            {
                ctx.Response.StatusCode = 500;
                corpo = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(e.Message) + "</faultstring></soap:Fault>";
            }
            byte[] saida = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body>" + corpo + "</soap:Body></soap:Envelope>");
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(saida, 0, saida.Length);
            ctx.Response.Close();
        }

        static string Responde(string metodo, XmlElement chamada, Func<string, string> p)
        {
            switch (metodo)
            {
                case "VerificaMostraCnpj":
                    return Resultado(metodo, Cnpjs(p("cdGrupo")).Any() ? "true" : "false");
                case "RetCnpj":
                    string cnpj = Cnpjs(p("cdGrupo")).FirstOrDefault(c => c.EndsWith(p("cnpj")));
                    return Resultado(metodo, cnpj == null ? "" : cnpj.Substring(0, 12));
                case "RetTipoDocumento":
                    return Resultado(metodo, RetTipoDocumento(p("referencia")));
                case "ValidaPublicacao":
                    return Resultado(metodo, ValidaPublicacao(p("referencia"), p("cnpj"), p("razaoSocial"), p("transporte"),
                        p("tipoDocUnico") == "true", p("tipoDocumento")));
                case "PublicaArquivo":
                    return Resultado(metodo, PublicaArquivo(Crypto.Decrypt(p("usuario")), Crypto.Decrypt(p("tipoDocumento")),
                        Crypto.Decrypt(p("referencia")), Crypto.Decrypt(p("cliente")), Crypto.Decrypt(p("nomeArquivo")),
                        p("icms") == "true", p("notaFiscal") == "true", Convert.FromBase64String(p("arquivo"))));
                case "getLancamentoParaImprimir":
                    string usuario = Crypto.Decrypt(p("usuario"));
                    return "<" + metodo + "Result>" + string.Concat(Pendentes(usuario).Select(l => "<string>" + SecurityElement.Escape(l) + "</string>")) + "</" + metodo + "Result>";
                case "getDocumento":
                    return Resultado(metodo, Convert.ToBase64String(File.ReadAllBytes(Arquivo(Lancamento(p("codigo"))))));
                case "MarcarLancamentoImpresso":
                    foreach (DataRow l in lancamentos.Rows.Cast<DataRow>().Where(l => l["referencia"].ToString() == p("processo")))
                        l["impresso"] = true;
                    Grava();
                    return "";
                case "InsereErro":
                    File.AppendAllText(Path.Combine(dados, "erros.log"), DateTime.Now.ToString("s") + Environment.NewLine + p("erro") + Environment.NewLine);
                    return "";
                default:
                    throw new Exception("Método desconhecido: " + metodo);
            }
        }

        /// <summary>CapaProcesso.aspx?processo=...: the process's cover, a page with its data and entries.</summary>
        static void CapaProcesso(HttpListenerContext ctx)
        {
            DataRow processo = ctx.Request.Url.AbsolutePath.EndsWith("/CapaProcesso.aspx") ? Processo(ctx.Request.QueryString["processo"] ?? "") : null;
            string html = "<html><body><h1>Processo não encontrado</h1></body></html>";
            if (processo != null)
                html = "<html><body><h1>Processo " + SecurityElement.Escape(processo["referencia"].ToString()) + "</h1><p>Cliente: "
                    + SecurityElement.Escape(processo["cliente"].ToString()) + "<br/>Transporte: " + processo["transporte"] + "<br/>Ano: " + processo["ano"] + "</p><ul>"
                    + string.Concat(lancamentos.Rows.Cast<DataRow>().Where(l => l["referencia"].ToString() == processo["referencia"].ToString())
                        .Select(l => "<li>" + l["codigo"] + " - " + SecurityElement.Escape(l["descricao"] + " - " + l["nome"]) + ((bool)l["impresso"] ? " (impresso)" : "") + "</li>"))
                    + "</ul></body></html>";
            ctx.Response.StatusCode = processo == null ? 404 : 200;
            byte[] saida = Encoding.UTF8.GetBytes(html);
            ctx.Response.ContentType = "text/html; charset=utf-8";
            ctx.Response.OutputStream.Write(saida, 0, saida.Length);
            ctx.Response.Close();
        }

        static string Resultado(string metodo, string valor)
        {
            return "<" + metodo + "Result>" + SecurityElement.Escape(valor) + "</" + metodo + "Result>";
        }

        static IEnumerable<DataRow> Linhas(string tabela, string coluna, string valor)
        {
            return seed.Tables[tabela].Rows.Cast<DataRow>().Where(r => r[coluna].ToString() == valor);
        }

        static IEnumerable<string> Cnpjs(string cdGrupo)
        {
            return Linhas("cnpj", "cd_grupo", cdGrupo).Select(r => r["numero"].ToString());
        }

        static DataRow Processo(string referencia)
        {
            return Linhas("processo", "referencia", referencia.Trim()).FirstOrDefault();
        }

        /// <summary>The process's transport code ("0" for an unknown process), then its types as DataSet XML.</summary>
        static string RetTipoDocumento(string referencia)
        {
            DataRow processo = Processo(referencia);
            DataTable tipos = new DataTable("Table");
            tipos.Columns.Add("descricao");
            tipos.Columns.Add("codigo");
            foreach (DataRow r in Linhas("tipo_documento", "referencia", referencia.Trim()))
                tipos.Rows.Add(r["descricao"], r["codigo"]);
            DataSet ds = new DataSet();
            ds.Tables.Add(tipos);
            StringWriter xml = new StringWriter();
            ds.WriteXml(xml, XmlWriteMode.WriteSchema);
            return (processo == null ? "0" : processo["transporte"].ToString()) + xml;
        }

        static string ValidaPublicacao(string referencia, string cnpj, string razaoSocial, string transporte,
            bool tipoDocUnico, string tipoDocumento)
        {
            DataRow processo = Processo(referencia);
            if (processo == null)
                return "Processo não encontrado";
            if (!tipoDocUnico)
            {
                if (processo["cliente"].ToString() != razaoSocial.Trim())
                    return "Cliente não pertence ao processo";
                if (processo["transporte"].ToString() != transporte)
                    return "Transporte não corresponde com o processo";
                if (!Linhas("tipo_documento", "referencia", processo["referencia"].ToString()).Any(r => r["codigo"].ToString() == tipoDocumento))
                    return "Tipo de documento não permitido para o processo";
                if (Cnpjs(processo["cd_grupo"].ToString()).Any() && !Cnpjs(processo["cd_grupo"].ToString()).Contains(cnpj))
                    return "CNPJ não pertence ao grupo do cliente";
            }
            int anoAtual = seed.Tables["processo"].Rows.Cast<DataRow>().Max(r => Convert.ToInt32(r["ano"]));
            if (Convert.ToInt32(processo["ano"]) < anoAtual)
                return "[referencia_antiga]";
            return "";
        }

        static string PublicaArquivo(string usuario, string tipo, string referencia, string cliente, string nome,
            bool icms, bool notaFiscal, byte[] arquivo)
        {
            DataRow processo = Processo(referencia);
            if (processo == null)
                throw new Exception("Processo não encontrado");
            DataRow tipoDoc = Linhas("tipo_documento", "codigo", tipo).FirstOrDefault();
            int codigo = lancamentos.Rows.Count == 0 ? 1 : lancamentos.Rows.Cast<DataRow>().Max(r => (int)r["codigo"]) + 1;
            DataRow l = lancamentos.Rows.Add(codigo, processo["referencia"], tipo, tipoDoc == null ? "Documento " + tipo : tipoDoc["descricao"],
                nome, usuario, cliente, icms, notaFiscal, false);
            File.WriteAllBytes(Arquivo(l), arquivo);
            Grava();
            return codigo.ToString();
        }

        /// <summary>One line a process with unprinted entries: "process;code_type_extension;...".</summary>
        static IEnumerable<string> Pendentes(string usuario)
        {
            return lancamentos.Rows.Cast<DataRow>()
                .Where(l => !(bool)l["impresso"] && l["usuario"].ToString() == usuario)
                .GroupBy(l => l["referencia"].ToString())
                .Select(g => g.Key + ";" + string.Join(";", g.Select(l => l["codigo"] + "_" + l["descricao"] + "_" + Extensao(l))));
        }

        static DataRow Lancamento(string codigo)
        {
            return lancamentos.Rows.Cast<DataRow>().First(l => l["codigo"].ToString() == codigo);
        }

        static string Extensao(DataRow lancamento)
        {
            return Path.GetExtension(lancamento["nome"].ToString()).TrimStart('.');
        }

        static string Arquivo(DataRow lancamento)
        {
            return Path.Combine(dados, "arquivos", lancamento["codigo"] + "." + Extensao(lancamento));
        }

        static void Grava()
        {
            lancamentos.WriteXml(Path.Combine(dados, "lancamentos.xml"), XmlWriteMode.WriteSchema);
        }
    }
}
