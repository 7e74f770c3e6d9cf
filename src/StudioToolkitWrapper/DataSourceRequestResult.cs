/*
 * Status codes, condition kinds and parameters for a data source query; ConditionType says how to
 * read Condition.
 */
namespace StudioToolkitWrapper
{
    public enum DataSourceRequestResult
    {
        Ok,
        Executing,
        NoData,
        NoRequest,
        InvalidRequest,
        ServerCallFailed,
        InvalidNumberOfFields,
        NoColMatch
    }

    public enum ExprType
    {
        StringExpression,
        Expression
    }

    public class DataSourceParameters
    {
        public string DataSource;
        public string Condition;
        public ExprType ConditionType;
    }
}
