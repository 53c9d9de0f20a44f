/*
 * Merges two PDFs and signs a PDF with an X.509 certificate kept in card. The certificate is
 * either picked by the first constructor from the current user's personal store or passed in
 * directly. AssinarPDF uses that certificate for three things: the optional chain check, the
 * visible text, and the CMS signature. It renders stamp bitmaps with CriarChancela and places them
 * with ObterRetangulo. It draws stamps directly on the earlier pages and hands the last page's
 * stamp to PDFsharp as the signature appearance. AssinanteCms then produces the detached CMS while
 * the document is saved.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Signatures;

namespace PDFTools {
    public class PDFTools {
        public X509Certificate2 card;

        public PDFTools(string Ambiente, bool bolSempreSelecionarCertificado) {
            // A certificate qualifies when it has a private key and the current time lies between
            // NotBefore and NotAfter, both ends inclusive; the store is closed before any dialog
            // appears.
            X509Store objStore = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            objStore.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection colCertificados = new X509Certificate2Collection();
            foreach (X509Certificate2 objCertificado in objStore.Certificates) {
                if (objCertificado.HasPrivateKey && objCertificado.NotBefore <= DateTime.Now && objCertificado.NotAfter >= DateTime.Now) {
                    colCertificados.Add(objCertificado);
                }
            }
            objStore.Close();
            // No qualifying certificate throws. Exactly one is taken silently unless
            // bolSempreSelecionarCertificado forces the dialog, which also appears whenever two or
            // more qualify.
            if (colCertificados.Count == 0) {
                throw new Exception("Nenhum certificado digital válido foi encontrado. Verifique se o cartão ou token criptográfico está conectado.");
            } else if (colCertificados.Count == 1 && !bolSempreSelecionarCertificado) {
                card = colCertificados[0];
            } else {
                // Cancelling yields an empty collection, which is turned into an exception, so
                // this constructor never leaves card unset.
                X509Certificate2Collection colSelecionados = X509Certificate2UI.SelectFromCollection(colCertificados, "Certificado Digital", "Selecione o certificado digital para a assinatura.", X509SelectionFlag.SingleSelection);
                if (colSelecionados.Count == 0) {
                    throw new Exception("Nenhum certificado digital foi selecionado.");
                }
                card = colSelecionados[0];
            }
        }

        /// <summary>
        /// Takes the certificate as given, without the private-key or validity filter of the other
        /// constructor; the tests build instances this way.
        /// </summary>
        public PDFTools(X509Certificate2 objCertificado) {
            card = objCertificado;
        }

        /// <summary>
        /// Copies all pages of strArquivo1 and then all of strArquivo2 into a new document. Files
        /// that cannot be opened or saved surface as PdfSharp exceptions; otherwise the result is
        /// true.
        /// </summary>
        public bool UnirPDFs(string strArquivo1, string strArquivo2, string strArquivoSaida) {
            PdfDocument objSaida = new PdfDocument();
            foreach (string strArquivo in new string[] { strArquivo1, strArquivo2 }) {
                // PdfSharp requires Import mode for pages that are added to another document.
                PdfDocument objEntrada = PdfReader.Open(strArquivo, PdfDocumentOpenMode.Import);
                foreach (PdfPage objPagina in objEntrada.Pages) {
                    objSaida.AddPage(objPagina);
                }
            }
            objSaida.Save(strArquivoSaida);
            return true;
        }

        public bool AssinarPDF(string Ambiente, string strArquivoEntrada, string strArquivoSaida, Image imgChancela, ushort intPosicao, int intDeslocamento, DateTime dataAssinatura, Image imgAssinatura, bool bolChancelaTodasPaginas) {
            // Only the exact value "P" runs the chain check; "H", "P_nocheck" or any other value
            // signs without it. Revocation is not consulted, so Build fails only on other chain
            // problems.
            if (Ambiente == "P") {
                X509Chain objCadeia = new X509Chain();
                objCadeia.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                if (!objCadeia.Build(card)) {
                    throw new Exception("O certificado digital selecionado não é válido.");
                }
            }
            // The same text appears beside both stamp images and becomes the signature's Reason,
            // e.g. "Assinado digitalmente por Nome em 17/05/2020 10:11:12".
            string strTexto = "Assinado digitalmente por " + card.GetNameInfo(X509NameType.SimpleName, false) + " em " + dataAssinatura.ToString("dd/MM/yyyy HH:mm:ss");
            PdfDocument objDocumento = PdfReader.Open(strArquivoEntrada, PdfDocumentOpenMode.Modify);
            // Example: 3 pages give index 2. The loop stamps pages 0 and 1, while page 2 gets the
            // signature annotation instead; a one-page document gets no loop stamps.
            int intUltimaPagina = objDocumento.PageCount - 1;
            if (bolChancelaTodasPaginas) {
                XImage ximgChancela = CriarChancela(imgChancela, strTexto);
                for (int x = 0; x < intUltimaPagina; x++) {
                    using (XGraphics gfx = XGraphics.FromPdfPage(objDocumento.Pages[x])) {
                        // false selects top-left origin, because XGraphics on a page measures y
                        // downward.
                        gfx.DrawImage(ximgChancela, ObterRetangulo(objDocumento.Pages[x], ximgChancela, intPosicao, intDeslocamento, false));
                    }
                }
            }
            XImage ximgAssinatura = CriarChancela(imgAssinatura, strTexto);
            // The rectangle uses bottom-left origin (true) because it becomes the annotation's
            // rectangle in PDF page space.
            DigitalSignatureOptions objOpcoes = new DigitalSignatureOptions {
                PageIndex = intUltimaPagina,
                Rectangle = ObterRetangulo(objDocumento.Pages[intUltimaPagina], ximgAssinatura, intPosicao, intDeslocamento, true),
                AppearanceHandler = new AparenciaChancela(ximgAssinatura),
                Reason = strTexto
            };
            // ForDocument only attaches the signer; PDFsharp computes the signature while Save
            // writes the file, so Save must follow this call.
            DigitalSignatureHandler.ForDocument(objDocumento, new AssinanteCms(card, dataAssinatura), objOpcoes);
            objDocumento.Save(strArquivoSaida);
            return true;
        }

        // Desenha a imagem e o texto da chancela num bitmap (GDI+), colocado depois na página.
        private static XImage CriarChancela(Image imgChancela, string strTexto) {
            using (Font objFonte = new Font(FontFamily.GenericSansSerif, 7F)) {
                Size objTamanhoTexto;
                // This 1x1 bitmap exists only to get a Graphics for MeasureString. Size.Ceiling
                // rounds the size up so the text is not clipped.
                using (Bitmap bmpMedida = new Bitmap(1, 1)) {
                    using (Graphics gfx = Graphics.FromImage(bmpMedida)) {
                        objTamanhoTexto = Size.Ceiling(gfx.MeasureString(strTexto, objFonte));
                    }
                }
                // The image sits at the left, then a 2-pixel gap, the text, and 2 more pixels.
                // Example: a 33x29 image and text measuring 250x11 give a 287x29 bitmap, with the
                // text at x 35 and y (29-11)/2 = 9.
                Bitmap bmpChancela = new Bitmap(imgChancela.Width + objTamanhoTexto.Width + 4, Math.Max(imgChancela.Height, objTamanhoTexto.Height));
                using (Graphics gfx = Graphics.FromImage(bmpChancela)) {
                    // Cleared to white so the space around the shorter of image and text is
                    // opaque, not transparent.
                    gfx.Clear(Color.White);
                    gfx.DrawImage(imgChancela, 0, 0, imgChancela.Width, imgChancela.Height);
                    gfx.DrawString(strTexto, objFonte, Brushes.Black, imgChancela.Width + 2, (bmpChancela.Height - objTamanhoTexto.Height) / 2);
                }
                // Encoded as PNG in memory and rewound to position 0 so that XImage reads from the
                // start.
                MemoryStream objStream = new MemoryStream();
                bmpChancela.Save(objStream, ImageFormat.Png);
                bmpChancela.Dispose();
                objStream.Position = 0;
                return XImage.FromStream(objStream);
            }
        }

        // intPosicao: 1 esquerda, 2 centro, 3 direita; intDeslocamento: pontos acima da borda inferior.
        // bolCoordenadasPDF: origem no canto inferior (anotação da assinatura) em vez do superior (XGraphics).
        private static XRect ObterRetangulo(PdfPage objPagina, XImage ximgChancela, ushort intPosicao, int intDeslocamento, bool bolCoordenadasPDF) {
            double dblLargura = ximgChancela.PointWidth;
            double dblAltura = ximgChancela.PointHeight;
            // 10 points from the left edge applies to 1 and to any value other than 2 or 3.
            double dblX = 10;
            if (intPosicao == 2) {
                // On a 595-point page with a 215-point stamp, centre gives x 190 and right gives
                // 595-215-10 = 370.
                dblX = (objPagina.Width.Point - dblLargura) / 2;
            } else if (intPosicao == 3) {
                dblX = objPagina.Width.Point - dblLargura - 10;
            }
            // Both branches put the stamp's lower edge intDeslocamento points above the page
            // bottom. With page height 842, stamp height 22 and offset 37, the top-origin y is 783
            // and the PDF y is 37.
            return new XRect(dblX, bolCoordenadasPDF ? intDeslocamento : objPagina.Height.Point - dblAltura - intDeslocamento, dblLargura, dblAltura);
        }

        private class AparenciaChancela : IAnnotationAppearanceHandler {
            private XImage ximgChancela;

            public AparenciaChancela(XImage ximgChancela) {
                this.ximgChancela = ximgChancela;
            }

            public void DrawAppearance(XGraphics gfx, XRect rect) {
                // Coordinates are local to the annotation appearance, so the image starts at 0,0
                // and is scaled to the rectangle's size.
                gfx.DrawImage(ximgChancela, 0, 0, rect.Width, rect.Height);
            }
        }

        // Assinatura CMS destacada (adbe.pkcs7.detached, SHA-256) com a data de assinatura informada.
        private class AssinanteCms : IDigitalSigner {
            private X509Certificate2 objCertificado;
            private DateTime dataAssinatura;

            public AssinanteCms(X509Certificate2 objCertificado, DateTime dataAssinatura) {
                this.objCertificado = objCertificado;
                this.dataAssinatura = dataAssinatura;
            }

            public string CertificateName {
                get { return objCertificado.GetNameInfo(X509NameType.SimpleName, false); }
            }

            public Task<int> GetSignatureSizeAsync() {
                // PDFsharp reserves this many bytes for the signature before computing it, so the
                // encoded CMS has to fit in them.
                return Task.FromResult(16384);
            }

            public Task<byte[]> GetSignatureAsync(Stream stream) {
                // O stream de intervalos do PDFsharp lê todos os intervalos quando se pede o seu tamanho inteiro.
                byte[] vetConteudo = new byte[stream.Length];
                stream.Read(vetConteudo, 0, vetConteudo.Length);
                // Detached means the signature covers vetConteudo without embedding it; the signed
                // byte ranges stay in the PDF itself.
                SignedCms objCms = new SignedCms(new ContentInfo(vetConteudo), true);
                CmsSigner objAssinante = new CmsSigner(objCertificado);
                objAssinante.DigestAlgorithm = new Oid("2.16.840.1.101.3.4.2.1");
                // The attribute is stored in UTC. ToUniversalTime treats a DateTime of unspecified
                // kind as local before converting.
                objAssinante.SignedAttributes.Add(new Pkcs9SigningTime(dataAssinatura.ToUniversalTime()));
                objCms.ComputeSignature(objAssinante);
                return Task.FromResult(objCms.Encode());
            }
        }
    }
}
