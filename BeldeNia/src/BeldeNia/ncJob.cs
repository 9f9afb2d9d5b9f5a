/*
 * Holds one NC file: its text, the moves that a machine makes of it, its tools, parts and stock.
 * ProcessAsync parses and converts the text in the background and reports each stage; Kill stops
 * it. The events come from the worker thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Calculator;

namespace BeldeNia
{
    public class ncJob
    {
        public enum LoadState { QUEUE, PARSING, COMPUTING, PROCESSED, KILLED }

        public class ProgressEventArgs : EventArgs
        {
            public int progress;
        }

        public string FileName = string.Empty;
        public string Text = string.Empty;
        public List<ncMove> MoveList = new List<ncMove>();
        public List<ncPart> PartList = new List<ncPart>();
        // the tools that the moves call (UpdateToolList)
        public List<ncTool> ToolList = new List<ncTool>();
        // the stock of the last processing: the machine's, with the dimensions the program gives
        public ncStock Stock;
        public LoadState State = LoadState.QUEUE;

        public event EventHandler<ProgressEventArgs> ReportProgressParsing;
        public event EventHandler<ProgressEventArgs> ReportProgressComputing;
        public event EventHandler EndProcessing;
        public event EventHandler ProcessKilled;

        private volatile bool killed;

        /// <summary>
        /// A new empty file.
        /// </summary>
        public ncJob() { }

        /// <summary>
        /// The text of a file; a missing file gives no text (AddJob skips it).
        /// </summary>
        public ncJob(string fileName)
        {
            FileName = fileName;
            if (File.Exists(fileName)) Text = File.ReadAllText(fileName);
        }

        /// <summary>
        /// Parses and converts the text for a machine in the background, then sets PROCESSED and
        /// raises EndProcessing; after Kill, or an error in the program, it sets KILLED and raises
        /// ProcessKilled.
        /// </summary>
        public void ProcessAsync(ncMachine machine)
        {
            killed = false;
            State = LoadState.PARSING;
            new Thread(() =>
            {
                int last = -1;
                try
                {
                    Calculator.ProgramParser parser = new Calculator.ProgramParser();
                    parser.AddProgress((s, e) => Report(ReportProgressParsing, e.Percent, ref last));
                    // the parser splits lines on Environment.NewLine
                    parser.ParseText(Text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine), machine.Lexer);
                    State = LoadState.COMPUTING;
                    last = -1;
                    ProgramConverter converter = new ProgramConverter(machine.Definition, p => Report(ReportProgressComputing, p, ref last), machine.Kin);
                    MoveList = converter.Convert(parser.programModel);
                    Stock = converter.Stock;
                    State = LoadState.PROCESSED;
                    EndProcessing?.Invoke(this, EventArgs.Empty);
                }
                catch (Exception)
                {
                    State = LoadState.KILLED;
                    ProcessKilled?.Invoke(this, EventArgs.Empty);
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Stops the processing that runs.
        /// </summary>
        public void Kill()
        {
            killed = true;
        }

        /// <summary>
        /// Takes the tools that the moves call from a tool database (GetToolList), which also gives
        /// the moves their tools' colours.
        /// </summary>
        public void UpdateToolList(List<ncTool> toolDb)
        {
            ToolList = MoveUtilities.GetToolList(ref MoveList, toolDb);
        }

        // raises a progress event when the percentage changes; a kill stops the work here
        private void Report(EventHandler<ProgressEventArgs> handler, int progress, ref int last)
        {
            if (killed)
                throw new OperationCanceledException();
            if (progress != last)
                handler?.Invoke(this, new ProgressEventArgs { progress = last = progress });
        }
    }
}
