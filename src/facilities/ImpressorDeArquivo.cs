/*
 * Reads weights from scales over TCP or a serial port, reads a raw string from a serial moisture
 * reader, and sends a file to the shell print verb. The TCP reader takes characters from a
 * BinaryReader, and the serial scale reader builds its port settings from the DTO's text fields
 * before passing them to LeitorDePortaSerial. In both, a reading-pattern string picks the parsing
 * routine, and the result is reduced to its digits before conversion to decimal. Each read opens
 * and closes its own connection, so calls don't share a port.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using DataTransfer.DTO;
using Infra;
using Infra.Service;
using Infra.TypeExtension;

using static Facilities.Caches.Cache;

using Constants.VO;
using DataTransfer;

namespace IxsaVan.facilities
{
    public class ImpressorDeArquivo
    {
        /// <summary>
        /// Starts the program the operating system links to the file's "print" verb, gives it three
        /// seconds after it becomes idle, then asks its main window to close and kills the process
        /// if that request fails.
        /// </summary>
        public static void Imprime(string fullName)
        {
            ProcessStartInfo start = new ProcessStartInfo
            {
                Verb = "print",
                FileName = fullName,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden
            };

            Process p = new Process();
            p.StartInfo = start;
            p.Start();

            // WaitForInputIdle throws InvalidOperationException if the started process has no
            // graphical interface.
            p.WaitForInputIdle();
            System.Threading.Thread.Sleep(3000);
            p.CloseMainWindow();

            if (false == p.CloseMainWindow())
                p.Kill();
        }
    }

    public class LeitorDeBalancaTcpIp
    {
        /// <summary>
        /// Opens a new TCP connection for each call. An unrecognised PadraoDeLeitura reads nothing
        /// and returns 0.
        /// </summary>
        public decimal LePeso(BalancaDTO balanca)
        {
            var clienteTcp = new TcpClient();
            // NumeroDaPorta is nullable, and .Value throws InvalidOperationException when it has
            // no value.
            clienteTcp.Connect(balanca.EnderecoIP, balanca.NumeroDaPorta.Value);

            System.Net.Sockets.NetworkStream stream = clienteTcp.GetStream();

            BinaryReader reader = new BinaryReader(stream);

            decimal peso = 0;

            switch (balanca.PadraoDeLeitura)
            {
                case "Linha":
                    peso = LePesoPadraoLinha(reader);
                    break;
                case "Caractere":
                    peso = LePesoPadraoCaractere(reader);
                    break;
                case "Toledo":
                    peso = LePesoPadraoToledo(reader);
                    break;
            }

            reader.Close();
            stream.Close();
            clienteTcp.Close();
            return peso;
        }

        public decimal LePesoPadraoLinha(BinaryReader reader)
        {
            string leituraDoPeso = string.Empty;
            try
            {
                char[] finsDeLinha = new char[] { '\r', '\n' };
                // Collects characters up to the first CR or LF, which is dropped. A stream that
                // ends first makes ReadChar throw EndOfStreamException, and the catch below wraps
                // it.
                for (char ch = reader.ReadChar(); !finsDeLinha.Contains(ch); ch = reader.ReadChar())
                {
                    leituraDoPeso += ch;
                }

                // Keeps only the digits, so "+001250kg" becomes "001250" and converts to 1250. Any
                // decimal separator is stripped as well, so scale of the value is left to the
                // caller. No digits at all gives "", which Convert.ToDecimal rejects.
                return Convert.ToDecimal(System.Text.RegularExpressions.Regex.Replace(leituraDoPeso, "[^\\d]", ""));
            }
            catch (Exception ex)
            {
                // The new message carries what had been read so far, but the original exception
                // type and stack are not kept.
                throw new Exception(ex.Message + "\nSequência de entrada: " + leituraDoPeso);
            }
        }

        public decimal LePesoPadraoCaractere(BinaryReader reader)
        {
            string leituraDoPeso = string.Empty;
            try
            {
                // Skips the leading non-digits, then takes the first unbroken run of digits. The
                // character that ends the run is consumed and dropped.
                char ch = reader.ReadChar();

                while (!char.IsDigit(ch))
                    ch = reader.ReadChar();

                while (char.IsDigit(ch))
                {
                    leituraDoPeso += ch;
                    ch = reader.ReadChar();
                }

                return Convert.ToDecimal(leituraDoPeso);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + "\nSequência de entrada: " + leituraDoPeso);
            }
        }

        public decimal LePesoPadraoToledo(BinaryReader reader)
        {
            string leituraDoPeso = string.Empty;
            try
            {
                // Discards everything up to and including the character with code 2, which marks
                // the start of the frame.
                do
                {
                } while (reader.ReadChar() != 2);

                // Skips three characters after the marker and takes the next six as the weight
                // field. For example, marker then "ABC001250" gives "001250", which converts to
                // 1250.
                reader.ReadChars(3);
                leituraDoPeso = new string(reader.ReadChars(6));

                return Convert.ToDecimal(System.Text.RegularExpressions.Regex.Replace(leituraDoPeso, "[^\\d]", ""));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + "\nSequência de entrada: " + leituraDoPeso);
            }
        }
    }

    public class LeitorDeBalancaSerial
    {
        /// <summary>
        /// Lets the serial reader return the raw text for the pattern, then strips it to digits.
        /// "1.250" from the character pattern therefore becomes 1250. A null from an unknown
        /// pattern makes Regex.Replace throw, and this surfaces as the wrapped exception.
        /// </summary>
        public decimal LePeso(BalancaDTO balanca)
        {
            string leituraDoPeso = string.Empty;
            try
            {
                string portName = balanca.Porta;
                int baudRate = converteTaxaDeTransmissao(balanca.TaxaDeTransmissao);
                var parity = converteParidade(balanca.Paridade);
                int dataBits = converteBitsDeDados(balanca.BitsDeDados);
                var stopBits = converteBitsDeParada(balanca.BitsDeParada);
                var handshake = converteControleDeFluxo(balanca.ControleDeFluxo);

                leituraDoPeso = new LeitorDePortaSerial().LePorta(portName, baudRate, parity, dataBits, stopBits, handshake, balanca.PadraoDeLeitura);
                leituraDoPeso = System.Text.RegularExpressions.Regex.Replace(leituraDoPeso, "[^\\d]", "");

                return Convert.ToDecimal(leituraDoPeso);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + "\nSequência de entrada: " + leituraDoPeso);
            }
        }

        /// <summary>
        /// Uses the same port setup as LePeso but returns the text exactly as read, with no digit
        /// filtering or conversion.
        /// </summary>
        public string LePesoAsString(BalancaDTO balanca)
        {
            string leituraDoPeso = string.Empty;
            try
            {
                string portName = balanca.Porta;
                int baudRate = converteTaxaDeTransmissao(balanca.TaxaDeTransmissao);
                var parity = converteParidade(balanca.Paridade);
                int dataBits = converteBitsDeDados(balanca.BitsDeDados);
                var stopBits = converteBitsDeParada(balanca.BitsDeParada);
                var handshake = converteControleDeFluxo(balanca.ControleDeFluxo);
                return new LeitorDePortaSerial().LePorta(portName, baudRate, parity, dataBits, stopBits, handshake, balanca.PadraoDeLeitura);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + "\nSequência de entrada: " + leituraDoPeso);
            }
        }

        /// <summary>
        /// Removes thousands dots before parsing, so "9.600" becomes 9600.
        /// </summary>
        private int converteTaxaDeTransmissao(string taxaDeTransmissao)
        {
            return Convert.ToInt32(taxaDeTransmissao.Replace(".", ""));
        }

        private Parity converteParidade(string paridade)
        {
            switch (paridade)
            {
                case "Even":
                    return Parity.Even;
                case "Mark":
                    return Parity.Mark;
                case "Odd":
                    return Parity.Odd;
                case "Space":
                    return Parity.Space;
                default:
                    return Parity.None;
            }
        }

        private int converteBitsDeDados(string bitsDeDados)
        {
            return Convert.ToInt32(bitsDeDados);
        }

        /// <summary>
        /// The one-and-a-half setting is matched with a comma as the decimal mark ("1,5"). Any
        /// other text falls through to the default.
        /// </summary>
        private StopBits converteBitsDeParada(string bitsDeParada)
        {
            switch (bitsDeParada)
            {
                case "1":
                    return StopBits.One;
                case "1,5":
                    return StopBits.OnePointFive;
                case "2":
                    return StopBits.Two;
                default:
                    return StopBits.None;
            }
        }

        /// <summary>
        /// Maps the display labels onto Handshake values. Unknown text means no flow control.
        /// </summary>
        private Handshake converteControleDeFluxo(string controleDeFluxo)
        {
            switch (controleDeFluxo)
            {
                case "Hardware":
                    return Handshake.RequestToSend;
                case "Xon/Xoff":
                    return Handshake.XOnXOff;
                case "Hardware and Xon/Xoff":
                    return Handshake.RequestToSendXOnXOff;
                default:
                    return Handshake.None;
            }
        }
    }

    public class LeitorDePortaSerial
    {
        /// <summary>
        /// Holds the port for a single LePorta call. The private pattern readers use it and need
        /// LePorta to have opened it first.
        /// </summary>
        private SerialPort serialPort;

        /// <summary>
        /// Opens the port, runs the reader for the pattern and always closes the port in finally.
        /// It returns the unparsed text, or null for an unknown pattern.
        /// </summary>
        public string LePorta(
            string portName,
            int baudRate,
            Parity parity,
            int dataBits,
            StopBits stopBits,
            Handshake handshake,
            string padraoDeLeitura
        )
        {
            try
            {
                serialPort = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
                serialPort.Handshake = handshake;
                // Each blocking read waits up to 2000 ms and then throws TimeoutException, so a
                // silent scale cannot hang the caller.
                serialPort.ReadTimeout = 2000;
                serialPort.Open();

                switch (padraoDeLeitura)
                {
                    case "Linha":
                        return serialPort.ReadLine();
                    case "Caractere":
                        return lePortaPadraoCaractere();
                    case "Toledo":
                        return lePortaPadraoToledo();
                    case "EPM":
                        return lePortaPadraoEPM();
                    case "Matrix":
                        return lePortaPadraoMatrix();
                    default:
                        return null;
                }
            }
            finally
            {
                serialPort.Close();
            }
        }

        private string lePortaPadraoCaractere()
        {
            string leituraDoPeso = string.Empty;

            try
            {
                string peso = string.Empty;
                char c = (char)serialPort.ReadChar();

                // Unlike the TCP version, punctuation is also kept, so separators such as '.' or
                // ',' stay in the returned text. For example, "  1.250 kg" yields "1.250".
                while (!char.IsDigit(c) && !char.IsPunctuation(c))
                    c = (char)serialPort.ReadChar();

                while (char.IsDigit(c) || char.IsPunctuation(c))
                {
                    peso += c.ToString();
                    c = (char)serialPort.ReadChar();
                }

                return peso;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + "\nSequência de entrada: " + leituraDoPeso);
            }
        }

        private string lePortaPadraoToledo()
        {
            string peso = string.Empty;

            try
            {
                // Waits for the character with code 2, drops the next three and reads six
                // characters, which are then reduced to digits.
                while (serialPort.ReadChar() != 2) { }

                serialPort.ReadChar();
                serialPort.ReadChar();
                serialPort.ReadChar();

                for (int i = 0; i < 6; i++)
                    peso += ((char)serialPort.ReadChar()).ToString();

                return System.Text.RegularExpressions.Regex.Replace(peso, "[^\\d]", "");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + "\nSequência de entrada: " + peso);
            }
        }

        /// <summary>
        /// Any exception here, including a read timeout, returns "0" instead of propagating.
        /// </summary>
        private string lePortaPadraoEPM()
        {
            try
            {
                // Keeps a sliding window of the last 11 characters received.
                Queue<char> caracteres = new Queue<char>();

                string peso = string.Empty;
                do
                {
                    char c = (char)serialPort.ReadChar();
                    caracteres.Enqueue(c);

                    if (caracteres.Count > 11)
                        caracteres.Dequeue();

                    // The window is re-parsed after every new character, and reading stops as soon
                    // as EPMParser returns a non-empty string.
                    peso = new EPMParser().Parse(new string(caracteres.ToArray()));
                }
                while (peso == string.Empty);

                return peso;
            }
            catch (Exception)
            {
                return "0";
            }
        }

        private string lePortaPadraoMatrix()
        {
            string peso = string.Empty;

            try
            {
                // The first line is thrown away, because it may be a partial frame. The next full
                // line is parsed.
                serialPort.ReadLine();

                peso = serialPort.ReadLine();

                // Splits the line on "kg", reduces each piece to digits and returns the first
                // whose ToInt value is above zero, or "0" if none is. For example, "0kg 1250kg"
                // gives the pieces "0" and "1250", and "1250" is returned.
                return peso.Split(new[] { "kg" }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(p => System.Text.RegularExpressions.Regex.Replace(p, "[^\\d]", ""))
                    .FirstOrDefault(p => p.ToInt() > 0)
                    ?? "0";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + "\nSequência de entrada: " + peso);
            }
        }
    }

    public class LeitorMotomco
    {
        private SerialPort serialPort;

        /// <summary>
        /// Configures and opens the port, waits up to one second for an end-of-file data event and
        /// returns whatever is buffered, whether or not that event came. The port is closed in
        /// finally.
        /// </summary>
        public string LePorta
        (
            DeterminadorDeUmidadeDTO determinador
        )
        {
            try
            {
                string portName = determinador.Porta;
                int baudRate = converteTaxaDeTransmissao(determinador.TaxaDeTransmissao);
                var parity = converteParidade(determinador.Paridade);
                int dataBits = converteBitsDeDados(determinador.BitsDeDados);
                var stopBits = converteBitsDeParada(determinador.BitsDeParada);
                var handshake = converteControleDeFluxo(determinador.ControleDeFluxo);

                serialPort = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
                serialPort.Handshake = handshake;
                // Reads use ASCII, so bytes above 127 do not come through as their original
                // values.
                serialPort.ReadTimeout = 1000;
                serialPort.Encoding = Encoding.ASCII;
                // The handler runs on a port thread and only signals dataArrived, which the
                // calling thread waits on.
                serialPort.DataReceived += serialPort_DataReceived;
                serialPort.Open();

                dataArrived.WaitOne(1000);

                return serialPort.ReadExisting();
            }
            catch
            {
                throw;
            }
            finally
            {
                serialPort.Close();
            }
        }

        private int converteTaxaDeTransmissao(string taxaDeTransmissao)
        {
            return Convert.ToInt32(taxaDeTransmissao.Replace(".", ""));
        }

        private Parity converteParidade(string paridade)
        {
            switch (paridade)
            {
                case "Even":
                    return Parity.Even;
                case "Mark":
                    return Parity.Mark;
                case "Odd":
                    return Parity.Odd;
                case "Space":
                    return Parity.Space;
                default:
                    return Parity.None;
            }
        }

        private int converteBitsDeDados(string bitsDeDados)
        {
            return Convert.ToInt32(bitsDeDados);
        }

        private StopBits converteBitsDeParada(string bitsDeParada)
        {
            switch (bitsDeParada)
            {
                case "1":
                    return StopBits.One;
                case "1,5":
                    return StopBits.OnePointFive;
                case "2":
                    return StopBits.Two;
                default:
                    return System.IO.Ports.StopBits.None;
            }
        }

        private Handshake converteControleDeFluxo(string controleDeFluxo)
        {
            switch (controleDeFluxo)
            {
                case "Hardware":
                    return Handshake.RequestToSend;
                case "Xon/Xoff":
                    return Handshake.XOnXOff;
                case "Hardware and Xon/Xoff":
                    return Handshake.RequestToSendXOnXOff;
                default:
                    return Handshake.None;
            }
        }

        /// <summary>
        /// Signals only for the end-of-file event type. Ordinary character arrivals do not release
        /// the wait.
        /// </summary>
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (e.EventType == SerialData.Eof)
                dataArrived.Set();
        }

        /// <summary>
        /// Starts unsignalled. Because it auto-resets, each Set releases a single wait.
        /// </summary>
        private readonly AutoResetEvent dataArrived = new AutoResetEvent(false);
    }
}
