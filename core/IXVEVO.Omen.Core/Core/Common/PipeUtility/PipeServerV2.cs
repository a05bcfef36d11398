/*
 * Runs a background loop that creates a named pipe server instance, waits for one client and
 * passes each line the client writes to the callback as a PerseusRevMsg. It then disposes the
 * instance and waits for the next client. StartServer may be called more than once but starts only
 * one loop.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IXVEVO.Omen.Core.Common.Extensions;
using Newtonsoft.Json;

namespace IXVEVO.Omen.Core.Common.PipeUtility
{
    /// <summary>
    /// Listens on a named pipe and hands each <see cref="PerseusRevMsg"/> line a client writes to
    /// <c>receiveMsg</c>.
    /// </summary>
    public class PipeServerV2
    {
        private readonly string _pipeName;
        private readonly Action<object> _receiveMsg;
        private CancellationTokenSource _cancellation;

        public PipeServerV2(string pipeName, Action<object> receiveMsg)
        {
            _pipeName = pipeName;
            _receiveMsg = receiveMsg;
        }

        public void StartServer()
        {
            if (_cancellation != null)
            {
                return;
            }
            _cancellation = new CancellationTokenSource();
            CancellationToken token = _cancellation.Token;
            Task.Run(async () =>
            {
                while (!token.IsCancellationRequested)
                {
                    try
                    {
                        // MaxAllowedServerInstances lets a new instance be created under the same
                        // pipe name while an earlier one is still being disposed.
                        using (var server = new NamedPipeServerStream(_pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
                        {
                            await server.WaitForConnectionAsync(token);
                            var reader = new StreamReader(server, Encoding.UTF8);
                            string line;
                            // ReadLineAsync returns null when the client closes its end, which
                            // ends this connection and starts the outer loop again.
                            while ((line = await reader.ReadLineAsync()) != null)
                            {
                                // A line that is not valid JSON throws, which ends the current
                                // connection through the general catch below.
                                _receiveMsg?.Invoke(JsonConvert.DeserializeObject<PerseusRevMsg>(line));
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation during the wait ends the loop for good.
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Any other error is logged, and the loop creates a fresh instance.
                        this.LogError($"PipeServerV2 ({_pipeName}): {ex.Message}");
                    }
                }
            });
        }
    }
}
