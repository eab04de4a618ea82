/*
 * Finds a document code in a list of "code|description" entries and returns that entry's
 * description, or a fixed message when nothing matches.
 */
using System;
using System.Collections.Generic;

namespace TelviMex
{
    internal class TipoDocumento
    {
        public static string RetornaTipoDoc(string dsTipoDoc, List<string> lstTiposDoc)
        {
            for (int i = 0; i < lstTiposDoc.Count; i++)
            {
                // Both sides are trimmed and the first match wins, so " 01 " matches "01 |
                // Factura" and returns "Factura".
                if (lstTiposDoc[i].Split('|')[0].Trim() == dsTipoDoc.Trim())
                    return lstTiposDoc[i].Split('|')[1].Trim();
            }

            return "Tipo de documento inválido";
        }
    }
}
