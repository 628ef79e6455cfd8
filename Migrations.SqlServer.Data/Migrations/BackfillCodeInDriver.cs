using System;
using System.Security.Cryptography;
using System.Text;
using Microsoft.EntityFrameworkCore.Migrations;
using SqlKata.Compilers;
using SqlKata.Execution;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    public partial class BackfillCodeInDriver : Migration
    {
        private static string Slug(string input) => input.ToLowerInvariant().Replace(" ", "-");

        /// <summary>
        /// Takes the lowercased first letter of each word split on spaces and hyphens, so "Mary-Ann
        /// Lee" gives "mal".
        /// </summary>
        private static string Initials(string fullName)
        {
            var sb = new StringBuilder();
            foreach (var part in fullName.Trim().Split(new[] { ' ', '-' }, StringSplitOptions.RemoveEmptyEntries))
            {
                sb.Append(char.ToLowerInvariant(part[0]));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Takes the first two non-space characters across the name's words, lowercased, so "Ann
        /// Lee" gives "an" and "A Lee" gives "al".
        /// </summary>
        private static string Short(string fullName)
        {
            var sb = new StringBuilder();
            int count = 0;
            foreach (var part in fullName.Trim().Split(new[] { ' ', '-' }, StringSplitOptions.RemoveEmptyEntries))
            {
                foreach (var ch in part)
                {
                    if (!char.IsWhiteSpace(ch))
                    {
                        sb.Append(char.ToLowerInvariant(ch));
                        count++;
                        if (count == 2)
                        {
                            break;
                        }
                    }
                }

                if (count == 2)
                {
                    break;
                }
            }

            var code = sb.ToString();
            // A single-character name such as "A" becomes "ax" and an empty name becomes "xx", so
            // the result is always exactly two characters.
            if (code.Length < 2)
            {
                var fallback = Initials(fullName) + "xx"; // pad if needed
                code = fallback.Length >= 2 ? fallback.Substring(0, 2) : (code + "xx").Substring(0, 2);
            }

            return code;
        }

        /// <summary>
        /// Returns the first two bytes of the MD5 digest as four lowercase hex characters. The same
        /// name always gives the same suffix.
        /// </summary>
        private static string Hash4(string slug)
        {
            var bytes = Encoding.UTF8.GetBytes(slug.ToLowerInvariant());
            using MD5 md5 = MD5.Create();
            var hash = md5.ComputeHash(bytes);

            // take first 4 hex chars
            return string.Concat(hash[0].ToString("x2"), hash[1].ToString("x2"));
        }

        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            var connection = migrationBuilder.ActiveProvider.AsSqlConnection();

            var db = new QueryFactory(connection, new SqlServerCompiler());

            // The column is nullable so existing rows can be added before the backfill gives them
            // a code. EF runs the migration's operations only after Up returns, so the column is
            // added here, on the same connection as the backfill that reads it.
            db.Statement("ALTER TABLE Driver ADD Code nvarchar(20) NULL");

            // Backfill Driver.Code
            {
                var rows = db.Query("Driver")
                             .Select("Id", "FullName", "Code")
                             .Get();

                foreach (var row in rows)
                {
                    var id = (int)row.Id;
                    var fullName = row.FullName as string ?? string.Empty;
                    var existingCode = row.Code as string;

                    // Rows that already have a code are left untouched.
                    if (!string.IsNullOrWhiteSpace(existingCode))
                    {
                        continue;
                    }

                    var slug = Slug(fullName);
                    var code = Short(fullName);

                    // Collision check: exists any with same Code?
                    if (db.Query("Driver").Where("Code", code).Count<int>() > 0)
                    {
                        // A suffixed code is six characters, e.g. "an" plus four hex characters,
                        // which stays within the 20-character column. Where a driver of the same
                        // name already holds that code, the slug is hashed with a counter instead.
                        var suffixed = code + Hash4(slug);
                        for (var n = 2; db.Query("Driver").Where("Code", suffixed).Count<int>() > 0; n++)
                        {
                            suffixed = code + Hash4(slug + "-" + n);
                        }

                        code = suffixed;
                    }

                    db.Query("Driver")
                      .Where("Id", id)
                      .Update(new { Code = code });
                }
            }
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "Code",
                table: "Driver");
        }
    }
}
