/*
 * Stores a request name and matches incoming request text that equals it with a leading slash, and
 * gives copying and display text.
 */
using System;

namespace DaldeTix.Data;

public class HttpCriterion : NCriterion
{
    public string HttpRequest = string.Empty;

    public override NCriterion Clone()
    {
        HttpCriterion criterion = new();
        criterion.HttpRequest = HttpRequest;
        return criterion;
    }

    public bool Match(string request)
    {
        request = request.Trim();
        if (request == string.Empty) return (false);
        // The comparison is exact and case-sensitive: HttpRequest "go" matches " /go " but not
        // "/Go".
        if (request == "/" + HttpRequest) return (true);
        return (false);
    }

    public override string GetDescription()
    {
        return string.Format("Http Request {0}",HttpRequest);
    }
}
