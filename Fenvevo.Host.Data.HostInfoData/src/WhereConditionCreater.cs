/*
 * Turns a search string of criteria joined by "(|AND|)" or "(|OR|)" markers into a SQL WHERE
 * fragment with "?" placeholders, and collects the quoted literal values in Values in placeholder
 * order. GetWhereCondition splits the string with GetCriterion, checks each plain criterion
 * against criterionPattern and rewrites it with GetMofiedCriteria. Fields listed for the driver or
 * queue tables become an IN or NOT IN subquery on host_host_info.host_name. Other fields are
 * compared through UPPER.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Fenvevo.Host.Data.HostInfoData
{
	public class WhereConditionCreater
	{
		/// <summary>
		/// {0} receives the rewritten criterion; NOT IN keeps only hosts with no matching row, and
		/// GetMofiedCriteria turns it into IN for "=" and LIKE.
		/// </summary>
		private const string DriverInfoSubQuery = @"
UPPER(host_host_info.host_name) NOT IN
(SELECT host_name
FROM host_driver_info
WHERE ({0}))
";
		private const string QueueInfoSubQuery = @"
UPPER(host_host_info.host_name) NOT IN
(SELECT host_name
FROM host_queue_info
WHERE ({0}))
";
		private const string DriverInfoTableName = "host_driver_info";
		private const string QueueInfoTableName = "host_queue_info";

		private string conditionOperator;
		private string searchCriteria;
		private List<string> criterion;
		private Dictionary<string, List<string>> tables;
		/// <summary>
		/// Order matters: " NOT" is tried before " LIKE", so "X NOT LIKE 'a'" is read as a negated
		/// match on field X rather than a LIKE on field "X NOT".
		/// </summary>
		private string[] conditions = { "<>", " NOT", "=", " LIKE" };
		// One criterion is a field name, a comparison and one value; the value's literal goes to
		// the query as a parameter (Values, in the order of the "?" marks).
		private static readonly Regex criterionPattern = new Regex(@"^\s*\w+\s*(<>|=|(NOT\s+)?LIKE)\s*('(?:[^']|'')*'|-?\d+)\s*$");
		/// <summary>
		/// Matches only single-quoted literals with '' escapes; unquoted numbers allowed by
		/// criterionPattern stay inline in the SQL.
		/// </summary>
		private static readonly Regex literalPattern = new Regex("'(?:[^']|'')*'");
		private List<string> values = new List<string>();

		public List<string> Values
		{
			get { return values; }
		}

		public WhereConditionCreater(string searchCriteria)
		{
			this.searchCriteria = searchCriteria;
			tables = new Dictionary<string, List<string>>();
			tables.Add(DriverInfoTableName, new List<string>());
			tables[DriverInfoTableName].Add("DRIVER_NAME");
			tables[DriverInfoTableName].Add("DRIVER_VERSION");

			tables.Add(QueueInfoTableName, new List<string>());
			tables[QueueInfoTableName].Add("QUEUE_NAME");
			tables[QueueInfoTableName].Add("SHARE_NAME");
		}

		public string GetWhereCondition()
		{
			GetCriterion();

			for(int i=0;i < criterion.Count;i++)
			{
				// Criteria starting with '(' skip validation and rewriting, but their quoted
				// literals are still turned into parameters below.
				if(criterion[i][0] != '(')
				{
					if (!criterionPattern.IsMatch(criterion[i]))
					{
						throw new System.ArgumentException("Not a search criterion: " + criterion[i]);
					}
					criterion[i] = GetMofiedCriteria(criterion[i]);
				}
				// For rewritten criteria this runs after GetMofiedCriteria has uppercased the
				// text, so "DRIVER_NAME LIKE 'ab*'" adds the value "AB%".
				criterion[i] = literalPattern.Replace(criterion[i], delegate(Match literal)
				{
					values.Add(literal.Value.Substring(1, literal.Length - 2).Replace("''", "'"));
					return "?";
				});
			}

			return string.Join(conditionOperator, criterion.ToArray());
		}

		private string GetFieldName(string criteria, string condition)
		{
			// The field name is the raw text before the first match, spaces included, so
			// "DRIVER_NAME = 'x'" yields "DRIVER_NAME ", which matches no table field.
			int index = criteria.IndexOf(condition);
			if(index == -1)
			{
				return string.Empty;
			}
			else
			{
				return criteria.Substring(0, index);
			}
		}

		private string GetQueryString(string tableName)
		{
			if (tableName == DriverInfoTableName)
			{
				return DriverInfoSubQuery;
			}
			else if (tableName == QueueInfoTableName)
			{
				return QueueInfoSubQuery;
			}
			else
			{
				return string.Empty;
			}
		}

		private string GetTableName(string fieldName)
		{
			foreach (KeyValuePair<string, List<string>> value in tables)
			{
				foreach (string fieldValue in value.Value)
				{
					if (fieldValue == fieldName)
					{
						return value.Key;
					}
				}
			}
			return string.Empty;
		}

		private void GetCriterion()
		{
			// '*' wildcards become SQL '%' before splitting, inside literals too.
			searchCriteria = searchCriteria.Replace("*", "%");
			if (searchCriteria.Contains("(|AND|)"))
			{
				conditionOperator = " AND ";
				criterion = new List<string>(searchCriteria.Split(new string[1] { "(|AND|)" }, System.StringSplitOptions.RemoveEmptyEntries));
			}
			else if(searchCriteria.Contains("(|OR|)"))
			{
				conditionOperator = " OR ";
				criterion = new List<string>(searchCriteria.Split(new string[1] { "(|OR|)" }, System.StringSplitOptions.RemoveEmptyEntries));
			}
			else
			{
				criterion = new List<string>(new string[1] { searchCriteria });
			}
			criterion.RemoveAt(criterion.Count - 1);
		}

		private string GetMofiedCriteria(string criteria)
		{
			foreach (string condition in conditions)
			{
				string fieldName = GetFieldName(criteria, condition);

				if(!string.IsNullOrEmpty(fieldName))
				{
					string tableName = GetTableName(fieldName);
					if (string.IsNullOrEmpty(tableName))
					{
						// For a field outside the lookup tables, the whole criterion is uppercased
						// and the field is wrapped, so "host_name='a'" becomes
						// "UPPER(host_name)='A'".
						criteria = criteria.ToUpper().Remove(0, fieldName.Length).Insert(0, string.Format("UPPER({0})", fieldName));
						break;
					}
					else
					{
						string query = GetQueryString(tableName);

						if (condition == " LIKE" || condition == "=")
						{
							query = query.Replace("NOT IN", "IN");
						}
						else if (condition == "<>")
						{
							// The negation moves to the subquery: "DRIVER_NAME<>'x'" becomes
							// "DRIVER_NAME='x'" inside NOT IN.
							criteria = criteria.Replace(fieldName + condition, fieldName + "=");
						}
						else if (condition == " NOT")
						{
							criteria = criteria.Replace(fieldName + condition, fieldName + " ");
						}

						criteria = criteria.ToUpper().Remove(0, fieldName.Length).Insert(0, string.Format("UPPER({0})", fieldName));
                        // For example, "DRIVER_NAME LIKE 'ab%'" becomes host_name IN (SELECT
                        // host_name FROM host_driver_info WHERE (UPPER(DRIVER_NAME) LIKE 'AB%')).
                        return string.Format(query, criteria);
					}
				}
			}
			// Reached when no operator is found; the criterion is returned unchanged.
			return criteria;
		}
	}
}
