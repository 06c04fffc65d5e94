/*
 * Writes one Stock object into the StocksOne table of a local SQLite database through
 * Mono.Data.Sqlite, choosing between an UPDATE and an INSERT from the item's ID. Both paths share
 * three members of the partial class: the locker object, the connection field (replaced on every
 * save) and the path that names the database file. Both paths use positional "?" placeholders, so
 * each SqliteParameter lands in whichever column holds the same ordinal in the SQL text. As a
 * result, several Stock properties are written into generically named columns such as ExtraA or
 * Sellextrab13. Each path opens its own connection, runs one non-query, closes the connection and
 * returns the affected-row count.
 */
using Mono.Data.Sqlite;
using System;
using System.Data;

namespace Miratix.Core
{
    public partial class StockDatabase
    {
        /// <summary>
        /// Returns the count that ExecuteNonQuery reports. For the update path that is the number
        /// of StocksOne rows whose _id matched item.ID, so an ID with no stored row gives 0 and no
        /// insert is attempted. For the insert path it is the number of rows inserted. A null item
        /// throws on the ID check, before any connection is opened.
        /// </summary>
        public int SaveStock(Stock item)
        {
            // Both branches assign and then use the shared connection field, so the whole save
            // runs under locker. Callers that take the same lock cannot replace that field between
            // Open and Close.
            lock (locker)
            {
				// Declared outside both branches because each branch fills it from its own command
				// and then returns it. The compiler's definite-assignment check is met because
				// every return reads it only after ExecuteNonQuery.
				int result;
				// Any nonzero ID, negative values included, is treated as an existing row and goes
				// to the UPDATE. Only an ID of exactly 0 reaches the INSERT further down. For
				// example, ID 5 updates the row with _id 5, and ID 0 adds a new row.
				if(item.ID != 0)
				{
					// Builds the connection string by prefixing the path field with "Data
					// Source=". The new connection object overwrites whatever the connection field
					// held from an earlier call.
					connection = new SqliteConnection("Data Source=" + path);
					// The connection must be open before CreateCommand is executed, and it stays
					// open until the explicit Close after the using block ends.
					connection.Open();
					// The using block disposes only the command and its parameter collection. The
					// connection is closed separately once the block has finished.
					using (SqliteCommand command = connection.CreateCommand())
					{
						// The statement holds 171 placeholders: 170 SET values and one for the
						// WHERE clause. The parameters added below are matched to them purely by
						// order, not by name. Inserting, removing or reordering a column here
						// without the same change to the Add calls shifts every later value into
						// the wrong column. CreateDate is among the rewritten columns, but the
						// four CreateDate string columns that the INSERT fills are not.
						command.CommandText = "UPDATE [StocksOne] SET [Filename] = ?, [Sign] = ?, [Stockcode] = ?, [Broker] = ?, [CreateDate] = ?, [ModifiedDate] = ?, [ModifiedDateString] = ?, [ModifiedDateYear] = ?, [ModifiedDateMonth] = ?, " +
							"[ModifiedDateYearMonth] = ?, [ClosedDate] = ?, [ClosedDateString] = ?, [ClosedDateYear] = ?, [ClosedDateMonth] = ?, " +
							"[ClosedDateYearMonth] = ?,  [Notes] = ?, [Openclose] = ?, [Type] = ?, [Strategy] = ?, [Gainlossstatus] = ?, "+
							"[Gainlossamount] = ?, [Gainlossperc] = ?, [Sharesbought] = ?, [Sharesonhand] = ?, [Totalbuyave] = ?, [Totalbuyamount] = ?, "+
							"[Totalsellave] = ?, [Totalsellamount] = ?, [Fees] = ?, [Targetprice] = ?, [Targetperc] = ?, [Cutprice] = ?, "+
							"[Cutperc] = ?, [Brokername] = ?, [Strategyname] = ?, [ExtraA] = ?, [ExtraB] = ?, [ExtraC] = ?, [ExtraD] = ?, [ExtraE] = ?, "+
							"[ExtraF] = ?, [ExtraG] = ?, "+

							"[Sellshare14] = ?, [Sellprice14] = ?, [Sellave14] = ?, [Selldate14] = ?, [Sellnotes14] = ?," +
							"[Sellemo14] = ?, [Sellextraa14] = ?, [Sellextrab14] = ?, [Sellextrab13] = ?,"+

							"[Buyshare1] = ?, [Buyprice1] = ?, [Buyave1] = ?, [Buydate1] = ?,"+
                            "[Buynotes1] = ?, [Buyemo1] = ?, [Buyextraa1] = ?,"+
							"[Buyshare2] = ?, [Buyprice2] = ?, [Buyave2] = ?, [Buydate2] = ?," +
                            "[Buynotes2] = ?, [Buyemo2] = ?, [Buyextraa2] = ?, "+
                            "[Buyshare3] = ?, [Buyprice3] = ?, [Buyave3] = ?, [Buydate3] = ?," +
                            "[Buynotes3] = ?, [Buyemo3] = ?, [Buyextraa3] = ?, " +
                            "[Buyshare4] = ?, [Buyprice4] = ?, [Buyave4] = ?, [Buydate4] = ?," +
                            "[Buynotes4] = ?, [Buyemo4] = ?, [Buyextraa4] = ?, " +
                            "[Buyshare5] = ?, [Buyprice5] = ?, [Buyave5] = ?, [Buydate5] = ?," +
                            "[Buynotes5] = ?, [Buyemo5] = ?, [Buyextraa5] = ?, " +
                            "[Buyshare6] = ?, [Buyprice6] = ?, [Buyave6] = ?, [Buydate6] = ?," +
                            "[Buynotes6] = ?, [Buyemo6] = ?, [Buyextraa6] = ?, " +
                            "[Buyshare7] = ?, [Buyprice7] = ?, [Buyave7] = ?, [Buydate7] = ?," +
                            "[Buynotes7] = ?, [Buyemo7] = ?, [Buyextraa7] = ?, " +
                            "[Buyshare8] = ?, [Buyprice8] = ?, [Buyave8] = ?, [Buydate8] = ?," +
                            "[Buynotes8] = ?, [Buyemo8] = ?, [Buyextraa8] = ?, " +
                            "[Buyshare9] = ?, [Buyprice9] = ?, [Buyave9] = ?, [Buydate9] = ?," +
                            "[Buynotes9] = ?, [Buyemo9] = ?, [Buyextraa9] = ?, " +
                            "[Buyshare10] = ?, [Buyprice10] = ?, [Buyave10] = ?, [Buydate10] = ?," +
                            "[Buynotes10] = ?, [Buyemo10] = ?, [Buyextraa10] = ?, " +
                            
							"[Sellshare1] = ?, [Sellprice1] = ?, [Sellave1] = ?, [Selldate1] = ?," +
                            "[Sellnotes1] = ?, [Sellemo1] = ?, "+
                            "[Sellextraa1] = ?, [Sellshare2] = ?, [Sellprice2] = ?, [Sellave2] = ?, [Selldate2] = ?," +
                            "[Sellnotes2] = ?, [Sellemo2] = ?, "
                            + "[Sellextraa2] = ?, [Sellshare3] = ?, [Sellprice3] = ?, [Sellave3] = ?, [Selldate3] = ?," +
                            "[Sellnotes3] = ?, [Sellemo3] = ?, "
                            + "[Sellextraa3] = ?, [Sellshare4] = ?, [Sellprice4] = ?, [Sellave4] = ?, [Selldate4] = ?," +
                            "[Sellnotes4] = ?, [Sellemo4] = ?, "
                            + "[Sellextraa4] = ?, [Sellshare5] = ?, [Sellprice5] = ?, [Sellave5] = ?, [Selldate5] = ?," +
                            "[Sellnotes5] = ?, [Sellemo5] = ?, "
                            + "[Sellextraa5] = ?, [Sellshare6] = ?, [Sellprice6] = ?, [Sellave6] = ?, [Selldate6] = ?," +
                            "[Sellnotes6] = ?, [Sellemo6] = ?, "
                            + "[Sellextraa6] = ?, [Sellshare7] = ?, [Sellprice7] = ?, [Sellave7] = ?, [Selldate7] = ?," +
                            "[Sellnotes7] = ?, [Sellemo7] = ?, "
                            + "[Sellextraa7] = ? WHERE [_id] = ?;";

						// Ordinals 1 to 4 of the UPDATE: Filename, Sign, Stockcode and Broker are
						// copied unchanged from the item into the same-named columns.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Filename });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sign });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Stockcode });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Broker });
						
						// Ordinal 5 writes the item's own CreateDate back, so an update keeps
						// whatever creation date the caller loaded. The INSERT path ignores this
						// property and stamps the current time instead.
						command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.CreateDate });
						
						// Ordinal 6 sets ModifiedDate to the local clock at the moment of saving,
						// whatever the item's own value. Every successful update therefore
						// refreshes the modification time.
						DateTime now = DateTime.Now;
						command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = now });
						// Ordinals 7 to 9 store separate text forms of the modification moment:
						// eight digits with no separators, the four-digit year, and the two-digit
						// month. All forms are taken from the one now value under the
						// current culture's calendar, so these values are text, not DateTime
						// parameters.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = now.ToString("yyyyMMdd") });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = now.ToString("yyyy") });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = now.ToString("MM") });
						// Ordinal 10 is the six-digit year-and-month key for
						// ModifiedDateYearMonth. It is built the same way as the three text values
						// above it.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = now.ToString("yyyyMM") });
						// Ordinal 11: unlike the modification time, the closed date comes from the
						// item. Whatever the caller set, including a default value, is written to
						// ClosedDate.
						command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.ClosedDate });
						
						// Ordinals 12 to 15 copy the closed-date text fields from the item as
						// given. Nothing here derives them from ClosedDate, so keeping the four
						// consistent is up to the caller.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.ClosedDateString });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.ClosedDateYear });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.ClosedDateMonth });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.ClosedDateYearMonth });						
						// Ordinals 16 to 35 run in the same order as the SET list, from Notes
						// through Strategyname. Each property lands in the column of the same
						// name.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Notes });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Openclose });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Type });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Strategy });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Gainlossstatus });
						// The gain/loss, share-count, average, amount, fee, target and cut values
						// are all bound as DbType.String, whatever type the Stock properties have.
						// The stored values follow from that parameter type.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Gainlossamount });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Gainlossperc });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sharesbought });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sharesonhand });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Totalbuyave });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Totalbuyamount });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Totalsellave });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Totalsellamount });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Fees });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Targetprice });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Targetperc });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Cutprice });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Cutperc });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Brokername });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Strategyname });
						// From ordinal 36 the property names stop matching the column names.
						// Positionsize fills ExtraA, and the next three, Page, Pagecode and
						// Pagenoedit, fill ExtraB, ExtraC and ExtraD.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Positionsize });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Page });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Pagecode });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Pagenoedit });
						// Ordinals 40 to 42 store Buyshare0, Buynetamount0 and Buyaveprice0 in
						// ExtraE, ExtraF and ExtraG, the last three of the generic Extra columns.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare0 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynetamount0 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyaveprice0 });
						// Ordinals 43 to 45 move into the Sellshare14 group. Sharesonhand0 goes to
						// Sellshare14, Sellnetamount0 to Sellprice14, and Fees0 to Sellave14.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sharesonhand0 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellnetamount0 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Fees0 });
						// Ordinal 46 binds Comm0 as a string parameter into the column named
						// Selldate14. Vat0 and Pse0 then fill Sellnotes14 and Sellemo14.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Comm0 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Vat0 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Pse0 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sccp0 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sales0 });
						// Ordinal 51 closes the header block. Sccp0 and Sales0 fill Sellextraa14
						// and Sellextrab14, and Orders0 lands in Sellextrab13, the last column
						// before the buy lots.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Orders0 });

						// The ten buy lots take seven ordinals each, starting at 52. Lot 1 covers
						// 52 to 58: share, price, average, date, notes, the emo field, and the
						// manual fee.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare1 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice1 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave1 });
						// The lot date is the only DateTime-typed value in each group. The other
						// six values of the lot are bound as strings.
						command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate1 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes1 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo1 });
                        // Buymanualfee1 has no column of its own. Being seventh in the group, it
                        // fills Buyextraa1, and every later lot follows the same pattern with
                        // BuymanualfeeN going into BuyextraaN.
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee1 });
						
                        // Buy lot 2 covers ordinals 59 to 65. The start of each lot is 52 + 7 ×
                        // (lot − 1), here 52 + 7 = 59.
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare2 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice2 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave2 });
                        command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate2 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes2 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo2 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee2 });
						
						// Buy lot 3 covers ordinals 66 to 72, with the same seven-value layout and
						// its manual fee in Buyextraa3.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare3 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice3 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave3 });
						command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate3 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes3 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo3 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee3 });
						
                        // Buy lot 4 covers ordinals 73 to 79. Its date is ordinal 76, the fourth
                        // value of the group.
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare4 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice4 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave4 });
                        command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate4 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes4 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo4 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee4 });
						
                        // Buy lot 5 covers ordinals 80 to 86, following straight on from lot 4
                        // with no gap in the placeholder order.
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare5 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice5 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave5 });
                        command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate5 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes5 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo5 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee5 });
						
                        // Buy lot 6 covers ordinals 87 to 93, with Buymanualfee6 written into
                        // Buyextraa6.
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare6 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice6 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave6 });
                        command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate6 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes6 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo6 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee6 });
						
                        // Buy lot 7 covers ordinals 94 to 100. Its start is 52 + 7 × 6 = 94.
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare7 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice7 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave7 });
                        command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate7 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes7 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo7 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee7 });
						
                        // Buy lot 8 covers ordinals 101 to 107, with the same share, price,
                        // average, date, notes, emo and manual-fee order.
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare8 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice8 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave8 });
                        command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate8 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes8 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo8 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee8 });
						
                        // Buy lot 9 covers ordinals 108 to 114. The text must list these columns
                        // in exactly this sequence for the values to line up.
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare9 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice9 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave9 });
                        command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate9 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes9 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo9 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee9 });
						
                        // Buy lot 10 covers ordinals 115 to 121 and is the last buy lot this
                        // statement writes. The text has no Buy columns beyond 10.
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare10 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice10 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave10 });
                        command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate10 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes10 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo10 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee10 });

                        // The seven sell lots start at ordinal 122, directly after buy lot 10.
                        // Sell lot 1 covers 122 to 128, with Sellmanualfee1 going into
                        // Sellextraa1.
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellshare1 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellprice1 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellave1 });
						command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Selldate1 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellnotes1 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellemo1 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellmanualfee1 });

						// Sell lot 2 covers ordinals 129 to 135. Each sell lot starts at 122 + 7 ×
						// (lot − 1).
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellshare2 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellprice2 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellave2 });
						command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Selldate2 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellnotes2 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellemo2 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellmanualfee2 });
						
						// Sell lot 3 covers ordinals 136 to 142, with its date as the fourth
						// value, ordinal 139.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellshare3 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellprice3 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellave3 });
						command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Selldate3 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellnotes3 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellemo3 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellmanualfee3 });
						
						// Sell lot 4 covers ordinals 143 to 149, keeping the same seven-value
						// layout as the buy lots.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellshare4 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellprice4 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellave4 });
						command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Selldate4 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellnotes4 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellemo4 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellmanualfee4 });
						
						// Sell lot 5 covers ordinals 150 to 156, with Sellmanualfee5 written into
						// Sellextraa5.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellshare5 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellprice5 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellave5 });
						command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Selldate5 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellnotes5 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellemo5 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellmanualfee5 });
						
						// Sell lot 6 covers ordinals 157 to 163. The start is 122 + 7 × 5 = 157.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellshare6 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellprice6 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellave6 });
						command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Selldate6 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellnotes6 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellemo6 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellmanualfee6 });
						
						// Sell lot 7 covers ordinals 164 to 170 and is the last SET group. Only
						// the WHERE placeholder comes after it.
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellshare7 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellprice7 });
						command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellave7 });
						command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Selldate7 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellnotes7 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellemo7 });
                        command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellmanualfee7 });

                        // Ordinal 171 is the only Int32 parameter. It must stay last because it
                        // feeds "WHERE [_id] = ?", and adding any column after it would make the
                        // row match compare against a data value.
                        command.Parameters.Add(new SqliteParameter(DbType.Int32) { Value = item.ID });
						
						
						// Runs the single UPDATE. With _id used as the match, the result is the
						// number of matched rows, and 0 means nothing was written.
						result = command.ExecuteNonQuery();
					}
					// Closes the connection stored in the shared field once the command has been
					// disposed. The next call to this method opens a fresh one.
					connection.Close();
					// Leaves the method from inside the lock, so the INSERT code below runs only
					// when item.ID is 0.
					return result;
				}
				
				
				// New-row path: like the update path, it opens its own connection on the same path
				// and stores it in the same shared field.
				connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                // A separate command is used here, so none of the update path's 171 parameters
                // carry over into the insert.
                using (SqliteCommand command = connection.CreateCommand())
                {


					
                    // The statement lists 174 columns and 174 placeholders. That is three more
                    // than the update: four CreateDate string columns are added, and no _id value
                    // is supplied. The placeholder rows are grouped 55, 70 and 49 to mirror the
                    // header, buy and sell blocks, so any change to the column list needs a
                    // matching change to both the VALUES list and the Add calls.
                    command.CommandText = "INSERT INTO [StocksOne] ([Filename], [Sign], [Stockcode], [Broker], [CreateDate], [CreateDateString], [CreateDateYear], [CreateDateMonth], [CreateDateYearMonth], " +
                        "[ModifiedDate], [ModifiedDateString], [ModifiedDateYear], [ModifiedDateMonth], [ModifiedDateYearMonth], [ClosedDate], [ClosedDateString], [ClosedDateYear], [ClosedDateMonth], [ClosedDateYearMonth], [Notes], [Openclose], [Type], [Strategy], " +
                        "[Gainlossstatus],[Gainlossamount], [Gainlossperc],[Sharesbought], [Sharesonhand], [Totalbuyave], [Totalbuyamount],[Totalsellave], [Totalsellamount],[Fees], [Targetprice], [Targetperc], [Cutprice],[Cutperc], [Brokername], [Strategyname], [ExtraA], [ExtraB], [ExtraC], [ExtraD], [ExtraE], [ExtraF], [ExtraG], " +

                        "[Sellshare14], [Sellprice14], [Sellave14], [Selldate14], [Sellnotes14], [Sellemo14], [Sellextraa14], [Sellextrab14], [Sellextrab13],"+

                        "[Buyshare1], [Buyprice1], [Buyave1], [Buydate1],[Buynotes1], [Buyemo1], [Buyextraa1],"+
                        "[Buyshare2], [Buyprice2], [Buyave2], [Buydate2],[Buynotes2], [Buyemo2], [Buyextraa2],"+
						"[Buyshare3], [Buyprice3], [Buyave3], [Buydate3],[Buynotes3], [Buyemo3], [Buyextraa3],"+
                        "[Buyshare4], [Buyprice4], [Buyave4], [Buydate4],[Buynotes4], [Buyemo4], [Buyextraa4],"+
                        "[Buyshare5], [Buyprice5], [Buyave5], [Buydate5],[Buynotes5], [Buyemo5], [Buyextraa5],"+
                        "[Buyshare6], [Buyprice6], [Buyave6], [Buydate6],[Buynotes6], [Buyemo6], [Buyextraa6],"+
                        "[Buyshare7], [Buyprice7], [Buyave7], [Buydate7],[Buynotes7], [Buyemo7], [Buyextraa7],"+
                        "[Buyshare8], [Buyprice8], [Buyave8], [Buydate8],[Buynotes8], [Buyemo8], [Buyextraa8],"+
                        "[Buyshare9], [Buyprice9], [Buyave9], [Buydate9],[Buynotes9], [Buyemo9], [Buyextraa9],"+
                        "[Buyshare10], [Buyprice10], [Buyave10], [Buydate10],[Buynotes10], [Buyemo10], [Buyextraa10],"+
                        
						"[Sellshare1], [Sellprice1], [Sellave1], [Selldate1],"+
                        "[Sellnotes1], [Sellemo1], [Sellextraa1],"+
						"[Sellshare2], [Sellprice2], [Sellave2], [Selldate2],"+
                        "[Sellnotes2], [Sellemo2], [Sellextraa2],"+
						"[Sellshare3], [Sellprice3], [Sellave3], [Selldate3],"+
                        "[Sellnotes3], [Sellemo3], [Sellextraa3],"+
						"[Sellshare4], [Sellprice4], [Sellave4], [Selldate4],"+
                        "[Sellnotes4], [Sellemo4], [Sellextraa4],"+
						"[Sellshare5], [Sellprice5], [Sellave5], [Selldate5],"+
                        "[Sellnotes5], [Sellemo5], [Sellextraa5],"+
						"[Sellshare6], [Sellprice6], [Sellave6], [Selldate6],"+
                        "[Sellnotes6], [Sellemo6], [Sellextraa6],"+
						"[Sellshare7], [Sellprice7], [Sellave7], [Selldate7],"+
                        "[Sellnotes7], [Sellemo7], [Sellextraa7])"+
						
						" VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
						"?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
						"?, ?, ?, ?,?, ?,?, ?, ?, ?, " +
						"?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
						"?, ?, ?, ?, ?, ?, ?, ?, " +
						"?, ?, ?, ?, ?, ?, ?, " +
						
						
						"?, ?, ?, ?,?, ?, ?, " +
                        "?, ?, ?, ?,?, ?, ?, " +
						"?, ?, ?, ?,?, ?, ?, " +
                        "?, ?, ?, ?,?, ?, ?, " +
                        "?, ?, ?, ?, ?, ?, ?, " +
                        "?, ?, ?, ?, ?, ?, ?, " +
                        "?, ?, ?, ?, ?, ?, ?, " +
                        "?, ?, ?, ?, ?, ?, ?, " +
                        "?, ?, ?, ?, ?, ?, ?, " +
                        "?, ?, ?, ?,?, ?, ?, " +
						
						
						"?, ?, ?, ?,?, ?, ?, " +
                        "?, ?, ?, ?,?, ?, ?, " +
						"?, ?, ?, ?,?, ?, ?, " +
						"?, ?, ?, ?,?, ?, ?, " +
						"?, ?, ?, ?,?, ?, ?, " +
						"?, ?, ?, ?,?, ?, ?, " +
						"?, ?, ?, ?,?, ?, ? )"; 

                // Ordinals 1 to 4 bind Filename, Sign, Stockcode and Broker, the same four values
                // that open the update.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Filename });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sign	 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Stockcode });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Broker });
                // Ordinal 5: a new row's CreateDate is always the local time of saving. Any
                // CreateDate already set on the item is not read on this path.
                DateTime now = DateTime.Now;
                command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = now });
				// Ordinals 6 to 9 fill CreateDateString, CreateDateYear, CreateDateMonth and
				// CreateDateYearMonth with the eight-digit, year, month and year-month text forms
				// of the current time.
				command.Parameters.Add(new SqliteParameter(DbType.String) { Value = now.ToString("yyyyMMdd") });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = now.ToString("yyyy") });
				command.Parameters.Add(new SqliteParameter(DbType.String) { Value = now.ToString("MM") });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = now.ToString("yyyyMM") });
				// Ordinals 10 to 14 repeat the same five current-time values for the modification
				// columns, so a freshly inserted row shows creation and modification at the same
				// moment.
				command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = now });
				command.Parameters.Add(new SqliteParameter(DbType.String) { Value = now.ToString("yyyyMMdd") });
				command.Parameters.Add(new SqliteParameter(DbType.String) { Value = now.ToString("yyyy") });
				command.Parameters.Add(new SqliteParameter(DbType.String) { Value = now.ToString("MM") });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = now.ToString("yyyyMM") });
				// Ordinals 15 to 19 take the closed date and its four text forms from the item
				// unchanged, just as the update does.
				command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.ClosedDate });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.ClosedDateString });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.ClosedDateYear });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.ClosedDateMonth });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.ClosedDateYearMonth });
                // Ordinals 20 to 39 run from Notes through Strategyname into the same-named
                // columns. This is four ordinals later than the update, because of the extra
                // CreateDate text columns.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Notes });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Openclose });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Type });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Strategy });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Gainlossstatus });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Gainlossamount });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Gainlossperc });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sharesbought });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sharesonhand });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Totalbuyave });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Totalbuyamount });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Totalsellave });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Totalsellamount });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Fees });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Targetprice });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Targetperc });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Cutprice });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Cutperc });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Brokername });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Strategyname });
                // Ordinal 40: Positionsize fills ExtraA. Ordinals 41 to 46 carry Page, Pagecode,
                // Pagenoedit, Buyshare0, Buynetamount0 and Buyaveprice0 into ExtraB to ExtraG, the
                // same mapping the update uses.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Positionsize });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Page });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Pagecode });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Pagenoedit });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare0 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynetamount0 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyaveprice0 });
                // Ordinals 47 to 55 put Sharesonhand0 through Orders0 into the Sellshare14 group
                // in the same order as the update. Comm0 again lands in Selldate14.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sharesonhand0 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellnetamount0 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Fees0 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Comm0 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Vat0 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Pse0 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sccp0 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sales0 });
                // Ordinal 55: Orders0 fills Sellextrab13, which ends the 55-value header block
                // matched by the first six placeholder rows.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Orders0 });

                // Buy lot 1 covers insert ordinals 56 to 62. Each buy lot here starts at 56 + 7 ×
                // (lot − 1), four positions later than in the update.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare1 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice1 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave1 });
                command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate1 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes1 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo1 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee1 });

                // Buy lot 2 covers ordinals 63 to 69, with Buymanualfee2 going into Buyextraa2.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare2 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice2 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave2 });
                command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate2 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes2 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo2 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee2 });

				// Buy lot 3 covers ordinals 70 to 76. Its date is ordinal 73.
				command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare3 });
				command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice3 });
				command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave3 });
				command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate3 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes3 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo3 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee3 });
				
                // Buy lot 4 covers ordinals 77 to 83, in the seven-value order of share, price,
                // average, date, notes, emo and manual fee.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare4 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice4 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave4 });
                command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate4 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes4 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo4 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee4 });

                // Buy lot 5 covers ordinals 84 to 90. The start is 56 + 7 × 4 = 84.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare5 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice5 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave5 });
                command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate5 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes5 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo5 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee5 });

                // Buy lot 6 covers ordinals 91 to 97, with Buymanualfee6 written into Buyextraa6.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare6 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice6 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave6 });
                command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate6 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes6 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo6 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee6 });

                // Buy lot 7 covers ordinals 98 to 104 and follows lot 6 with no gap.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare7 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice7 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave7 });
                command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate7 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes7 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo7 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee7 });

                // Buy lot 8 covers ordinals 105 to 111. The date, ordinal 108, is the only
                // DateTime parameter in the group.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare8 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice8 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave8 });
                command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate8 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes8 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo8 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee8 });

                // Buy lot 9 covers ordinals 112 to 118, matching the ninth of the ten
                // seven-placeholder rows in VALUES.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare9 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice9 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave9 });
                command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate9 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes9 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo9 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee9 });

                // Buy lot 10 covers ordinals 119 to 125, which ends the 70-value buy block.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyshare10 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyprice10 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyave10 });
                command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Buydate10 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buynotes10 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buyemo10 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Buymanualfee10 });
                
				// Sell lot 1 covers ordinals 126 to 132. Each sell lot here starts at 126 + 7 ×
				// (lot − 1), with SellmanualfeeN going into SellextraaN.
				command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellshare1 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellprice1 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellave1 });
                command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Selldate1 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellnotes1 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellemo1 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellmanualfee1 });

                // Sell lot 2 covers ordinals 133 to 139, with its date at ordinal 136.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellshare2 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellprice2 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellave2 });
                command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Selldate2 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellnotes2 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellemo2 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellmanualfee2 });

                // Sell lot 3 covers ordinals 140 to 146, using the same layout as the buy lots.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellshare3 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellprice3 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellave3 });
                command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Selldate3 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellnotes3 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellemo3 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellmanualfee3 });

                // Sell lot 4 covers ordinals 147 to 153. The start is 126 + 7 × 3 = 147.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellshare4 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellprice4 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellave4 });
                command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Selldate4 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellnotes4 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellemo4 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellmanualfee4 });

                // Sell lot 5 covers ordinals 154 to 160, with Sellmanualfee5 stored in
                // Sellextraa5.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellshare5 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellprice5 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellave5 });
                command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Selldate5 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellnotes5 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellemo5 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellmanualfee5 });

                // Sell lot 6 covers ordinals 161 to 167, the sixth of the seven sell placeholder
                // rows.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellshare6 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellprice6 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellave6 });
                command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Selldate6 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellnotes6 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellemo6 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellmanualfee6 });

                // Sell lot 7 covers ordinals 168 to 174. It is the last group, and the placeholder
                // and column counts must both stay at 174 for the insert to bind fully.
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellshare7 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellprice7 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellave7 });
                command.Parameters.Add(new SqliteParameter(DbType.DateTime) { Value = item.Selldate7 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellnotes7 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellemo7 });
                command.Parameters.Add(new SqliteParameter(DbType.String) { Value = item.Sellmanualfee7 });


                // Runs the INSERT and records the affected-row count. This method does not read
                // back or return the new row's _id.
                result = command.ExecuteNonQuery();
            }
            // Closes the shared connection after the command's using block has disposed it,
            // mirroring the update path.
            connection.Close();
            // Returns the insert count from inside the lock, so the lock is held until the
            // connection is closed.
            return result;
            }
        }

    }
}
