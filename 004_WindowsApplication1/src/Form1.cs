/*
 * A socket chat client window that connects to the host typed in the server box on port 33012,
 * sends the message box text and logs the server's reply. Each message is framed as four ASCII
 * decimal digits giving the UTF-8 byte length, followed by those bytes; ToBytes builds the frame
 * and Send_Click reads a reply in the same format. Connect_Click toggles between connecting and
 * disconnecting, and the disconnect paths replace clientSocket with a fresh, unconnected TcpClient
 * so later Connected checks start from a known state. The server address is loaded from and saved
 * to the user settings.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace WindowsApplication1
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            FormClosing += Form1_FormClosing;
            Load += Form1_Load;
            port = 33012;
            // A new TcpClient reports Connected as false, so the first Connect click takes the
            // connect branch.
            clientSocket = new System.Net.Sockets.TcpClient();
            counter = 1;
            InitializeComponent();
        }

        int port;
        System.Net.Sockets.TcpClient clientSocket;
        /// <summary>
        /// Set only by Connect_Click from the connected client; it keeps pointing at the old stream
        /// after a disconnect until the next connect.
        /// </summary>
        System.Net.Sockets.NetworkStream serverStream;
        int counter;
        private void Send_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (clientSocket.Connected)
                {
                    string s = TextBox1.Text;
                    // For "hi" this gives two UTF-8 bytes, so the frame is "0002" plus those
                    // bytes, six bytes in all.
                    byte[] outStream = ToBytes(s);
                    serverStream.Write(outStream, 0, outStream.Length);
                    serverStream.Flush();
                    msg("Sent: " + s);
                    string returndata = "";
                    byte[] b = new byte[4];
                    // The reply uses the same framing: four ASCII digits giving the UTF-8 payload
                    // length. int.Parse throws on anything else, which lands in the catch and
                    // closes the connection.
                    // A single Read may return fewer bytes than requested, so each part is read
                    // until it is whole or the server closes; what a closed server left unread
                    // stays zero-filled.
                    int read = 0, n;
                    while (read < 4 && (n = serverStream.Read(b, read, 4 - read)) > 0)
                        read += n;
                    int size = int.Parse(Encoding.ASCII.GetString(b));
                    var buffer = new byte[size];
                    read = 0;
                    while (read < size && (n = serverStream.Read(buffer, read, size - read)) > 0)
                        read += n;
                    returndata = ToText(buffer);

                    msg("Data from Server : " + returndata);
                    // TcpClient.Connected reflects the socket state as of the last read or write,
                    // so a server that dropped during this exchange shows up here.
                    if (!clientSocket.Connected)
                    {
                        msg("Server Disconnected");
                        this.Text = "Socket Client";
                        CloseConn();
                        return;
                    }
                }
                else
                {
                    msg("Server Disconnected");
                    this.Text = "Socket Client";
                    CloseConn();
                    return;
                }
            }
            catch (Exception ex)
            {
                msg("Error: " + ex.Message);
                CloseConn();
                this.Text = "Socket Client";
            }
        }

        private void Form1_Load(object sender, System.EventArgs e)
        {
            TextBox2.Text = My.MySettingsProperty.Settings.Server;
            msg("Client Started");
        }

        /// <summary>
        /// Shared by the send error path and the disconnect-on-send paths; close failures are
        /// swallowed, and counter goes back to 1 either way.
        /// </summary>
        public void CloseConn()
        {
            try
            {
                serverStream.Close();
                clientSocket.Close();
                clientSocket = new System.Net.Sockets.TcpClient();
            }
            catch (Exception ex)
            {
            }

            counter = 1;
        }

        private void Connect_Click(object sender, System.EventArgs e)
        {
            if (!clientSocket.Connected)
            {
                try
                {
                    clientSocket = new System.Net.Sockets.TcpClient();
                    clientSocket.Connect(TextBox2.Text, port);
                    serverStream = clientSocket.GetStream();
                    this.Text = "Socket Client - Connected";
                    msg("Connected!");
                }
                catch (Exception ex)
                {
                    msg("Could not connect");
                }
            }
            else
            {
                try
                {
                    serverStream.Close();
                    clientSocket.Close();
                }
                catch (Exception ex)
                {
                }

                // The client is replaced whether or not closing succeeded, so the next click tries
                // to connect again.
                clientSocket = new System.Net.Sockets.TcpClient();
                this.Text = "Socket Client";
                msg("Disconnected!");
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (clientSocket.Connected)
            {
                clientSocket.Close();
                clientSocket = new System.Net.Sockets.TcpClient();
                this.Text = "Socket Client";
                msg("Disconnected to server");
            }

            // Written to the user-scoped Server setting, which MySettings saves on application
            // shutdown when save-on-exit is enabled.
            My.MySettingsProperty.Settings.Server = TextBox2.Text;
        }

        private void ToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            TextBox3.Text = "";
        }

        private byte[] ToBytes(string textToConvert)
        {
            var text = Encoding.UTF8.GetBytes(textToConvert);
            int count = text.Length;
            // PadLeft fills with zeros on the left, so a 37-byte payload gives the header "0037".
            string size = count.ToString().PadLeft(4, '0');
            var bytes = new byte[count + 4];
            // The ASCII header goes at offset 0 and the payload is copied right after it, starting
            // at offset size.Length.
            Encoding.ASCII.GetBytes(size, 0, size.Length, bytes, 0);
            System.Buffer.BlockCopy(text, 0, bytes, size.Length, count);
            return bytes;
        }

        private string ToText(byte[] bytesToDecode)
        {
            return Encoding.UTF8.GetString(bytesToDecode);
        }

        public void msg(string mesg)
        {
            // Environment.NewLine keeps each log entry on its own line of the multiline box.
            TextBox3.AppendText(mesg + Environment.NewLine);
        }
    }
}
