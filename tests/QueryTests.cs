/*
 * Runs GetQueryResualt against a SQL Server process that SqlServerStandIn starts once for the
 * class; the process loads tests/seed.sql, and the workspace connection variable is pointed at it.
 * The tests cover the first cell appended to the builder, no rows, a NULL cell and a statement the
 * server refuses.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DotNetPluginCommon;
using Xunit;

namespace DotNetPluginCommon.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on a free port with the tests' seed data, and points the host
    /// stand-in's workspace connection string at it.
    /// </summary>
    public class SqlServerStandIn : IDisposable
    {
        readonly Process server;

        public SqlServerStandIn()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output folder to the first folder that holds stubs; if none does,
            // root becomes null at the drive root and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(root, "stubs")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            // Binding port 0 makes the system choose a free port, which is read and then released
            // for the server to take.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            server = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" {1} \"{2}\"",
                Path.Combine(root, "stubs", "sqlserver", "tds_server.py"), port, Path.Combine(root, "tests", "seed.sql")))
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server prints its first line, so no test connects before the server
            // listens.
            server.StandardOutput.ReadLine(); // "listening on ..."
            // Set only once the server is up; GetWorkspaceConnectionStr gives this value to the
            // tests.
            Environment.SetEnvironmentVariable("LANLAFEN_WORKSPACE_CONNECTION",
                string.Format("Server=127.0.0.1,{0};Database=Workspace;User Id=sa;Password=stand-in", port));
        }

        public void Dispose()
        {
            // WaitForExit keeps Dispose from returning while the process is still alive.
            server.Kill();
            server.WaitForExit();
        }
    }

    /// <summary>
    /// xUnit creates one SqlServerStandIn before the first test here and disposes it after the
    /// last.
    /// </summary>
    public class QueryTests : IClassFixture<SqlServerStandIn>
    {
        static string WorkspaceConnection()
        {
            StringBuilder sb = new StringBuilder(1024);
            LanlafenAPI.GetWorkspaceConnectionStr(sb);
            return sb.ToString();
        }

        [Fact]
        public void FirstCellIsAppendedAfterTheBuildersText()
        {
            StringBuilder result = new StringBuilder("Name: ");
            // ORDER BY Id fixes which row comes first; only its first column is appended, after
            // the builder's existing text.
            Assert.True(LanlafenAPI.GetQueryResualt(WorkspaceConnection(), "SELECT Name, Id FROM Customers ORDER BY Id", result));
            Assert.Equal("Name: علی رضایی", result.ToString());
        }

        [Fact]
        public void NoRowsGivesFalseAndLeavesTheBuilder()
        {
            StringBuilder result = new StringBuilder("kept");
            Assert.False(LanlafenAPI.GetQueryResualt(WorkspaceConnection(), "SELECT Name FROM Customers WHERE Id = 99", result));
            Assert.Equal("kept", result.ToString());
        }

        [Fact]
        public void NullCellGivesTrueAndAppendsNothing()
        {
            StringBuilder result = new StringBuilder("kept");
            // Customer 1 has a NULL Note, so the call still returns true but appends nothing.
            Assert.True(LanlafenAPI.GetQueryResualt(WorkspaceConnection(), "SELECT Note FROM Customers WHERE Id = 1", result));
            Assert.Equal("kept", result.ToString());
        }

        [Fact]
        public void RefusedStatementReachesTheCaller()
        {
            // The server refuses this statement, and the SqlException is not caught, so it reaches
            // the caller.
            Assert.Throws<SqlException>(() => LanlafenAPI.GetQueryResualt(WorkspaceConnection(), "SELECT Name FROM Suppliers", new StringBuilder()));
        }
    }
}
