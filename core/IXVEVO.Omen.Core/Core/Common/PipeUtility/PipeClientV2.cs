using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading.Tasks;
using IXVEVO.Omen.Core.Common.Extensions;
using Newtonsoft.Json;

namespace IXVEVO.Omen.Core.Common.PipeUtility
{
    /// <summary>
    /// Sends <see cref="PerseusRevMsg"/>s to a background process over a named pipe, one JSON line per
    /// message. A reply line, when <c>waitForReply</c> is set and the server writes one, goes to
    /// <c>receiveMsg</c>.
    /// </summary>
    public class PipeClientV2
    {
        public const int DefaultConnectTimeout = 1000;

        private readonly string _pipeName;
        private readonly Action<object> _receiveMsg;
        private readonly bool _waitForReply;

        public PipeClientV2(string pipeName, Action<object> receiveMsg = null, bool waitForReply = true)
        {
            _pipeName = pipeName;
            _receiveMsg = receiveMsg;
            _waitForReply = waitForReply;
        }

        /// <summary>True when the server end can be reached now.</summary>
        public bool IsServerExist()
        {
            try
            {
                using (var client = new NamedPipeClientStream(".", _pipeName, PipeDirection.InOut))
                {
                    client.Connect(100);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the message; false when the server could not be reached in time or the write failed.
        /// </summary>
        public async Task<bool> SendMsgAsync(PerseusRevMsg msg, int connectTimeout = DefaultConnectTimeout)
        {
            try
            {
                using (var client = new NamedPipeClientStream(".", _pipeName, PipeDirection.InOut, PipeOptions.Asynchronous))
                {
                    await client.ConnectAsync(connectTimeout);
                    var writer = new StreamWriter(client, new UTF8Encoding(false)) { AutoFlush = true };
                    await writer.WriteLineAsync(JsonConvert.SerializeObject(msg));
                    if (_waitForReply && _receiveMsg != null)
                    {
                        string reply = await new StreamReader(client, Encoding.UTF8).ReadLineAsync();
                        if (reply != null)
                        {
                            _receiveMsg(JsonConvert.DeserializeObject<PerseusRevMsg>(reply));
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                this.LogError($"PipeClientV2 ({_pipeName}) SendMsgAsync: {ex.Message}");
                return false;
            }
        }
    }
}
