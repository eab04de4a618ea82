// Stand-in for the i9 library, which cannot be had here: only the members that the program and the
// service stand-in call. DataSet XML files and texts, a current-user registry key, and a real
// symmetric cipher (AES) whose key both sides share.
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace i9
{
    public static class DbArquivo
    {
        public static DataSet FromFile(string caminho)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(caminho);
            return ds;
        }

        public static DataSet FromText(string texto)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(texto));
            return ds;
        }
    }

    /// <summary>Values kept under HKEY_CURRENT_USER\Software\i9.</summary>
    public class i9Registry
    {
        private const string Chave = @"Software\i9";

        public string GetRegistro(string nome)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Chave))
                return key == null ? "" : Convert.ToString(key.GetValue(nome, ""));
        }

        public void SetRegistro(string nome, string valor)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Chave))
                key.SetValue(nome, valor);
        }
    }
}

namespace i9.i9Crypto
{
    /// <summary>AES-256-CBC; the text out is Base64 of a random IV followed by the cipher text.</summary>
    public static class Crypto
    {
        private static readonly byte[] Chave = new Rfc2898DeriveBytes("i9-chave-compartilhada",
            Encoding.ASCII.GetBytes("i9-sal-01"), 1000).GetBytes(32);

        public static string Encrypt(string texto)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Chave;
                aes.GenerateIV();
                byte[] dados = Encoding.UTF8.GetBytes(texto ?? "");
                byte[] cifra = aes.CreateEncryptor().TransformFinalBlock(dados, 0, dados.Length);
                byte[] saida = new byte[aes.IV.Length + cifra.Length];
                aes.IV.CopyTo(saida, 0);
                cifra.CopyTo(saida, aes.IV.Length);
                return Convert.ToBase64String(saida);
            }
        }

        public static string Decrypt(string texto)
        {
            byte[] entrada = Convert.FromBase64String(texto);
            using (Aes aes = Aes.Create())
            {
                aes.Key = Chave;
                byte[] iv = new byte[16];
                Array.Copy(entrada, iv, 16);
                aes.IV = iv;
                byte[] dados = aes.CreateDecryptor().TransformFinalBlock(entrada, 16, entrada.Length - 16);
                return Encoding.UTF8.GetString(dados);
            }
        }
    }
}
