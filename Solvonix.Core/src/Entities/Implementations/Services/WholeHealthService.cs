/*
 * Builds HTTP requests for a pet's whole-health check and dashboard and sends them through the
 * injected REST client. Each method makes a fresh UriBuilder from a base URL constant, appends a
 * path segment, wraps it in an HttpRequestMessage and awaits the client. The GET methods return
 * the response's Data, while the POST and PUT methods send a dashboard item or list as JSON and
 * return nothing. Only the client is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Constants.Http;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Http;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.WholeHealth;

namespace Solvonix.Core.Entities.Implementations.Services;

public class WholeHealthService : IWholeHealthService
{
	private readonly IRestClient _restClient;

	public WholeHealthService(IRestClient restClient)
	{
		_restClient = restClient;
	}

	public async Task<WholeHealthResponse> GetWholeHealthForPetAsync(string petMasterId)
	{
		// The pet id goes before the fixed suffix, so petMasterId "42" appends
		// "42/whole-health-check" under the Pet base URL rather than the WholeHealth one.
		var uriBuilder = new UriBuilder(UrlConstants.Pet);
		uriBuilder.AppendUrlSegment(string.Format("{0}/whole-health-check", petMasterId));
		var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

		var resp = await _restClient.RequestAsync<WholeHealthResponse>(message);

		return resp.Data;
	}

	public async Task<WholeHealthDashboardResponse> GetWholeHealthDashboardAsync(string petId)
	{
		var uriBuilder = new UriBuilder(UrlConstants.WholeHealth);
		// For example, petId "7" appends "whole-health-dashboard/7".
		uriBuilder.AppendUrlSegment(string.Format("whole-health-dashboard/{0}", petId));
		var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

		var resp = await _restClient.RequestAsync<WholeHealthDashboardResponse>(message);

		return resp.Data;
	}

	public async Task PostWholeHealthSortAsync(List<WholeHealthDashboardItem> items)
	{
		var uriBuilder = new UriBuilder(UrlConstants.WholeHealth);
		uriBuilder.AppendUrlSegment("whole-health-sort");
		var message = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);
		message.AddJsonContent(items, true);

		await _restClient.RequestAsync(message);
	}

	public async Task PostWholeHealthDismissAsync(WholeHealthDashboardItem item)
	{
		var uriBuilder = new UriBuilder(UrlConstants.WholeHealth);
		uriBuilder.AppendUrlSegment("whole-health-dismiss-alert");
		var message = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);
		message.AddJsonContent(item, true);

		await _restClient.RequestAsync(message);
	}

	public async Task UndoWholeHealthDismissAsync(WholeHealthDashboardItem item)
	{
		var uriBuilder = new UriBuilder(UrlConstants.WholeHealth);
		uriBuilder.AppendUrlSegment("whole-health-dismiss-alert");
		// Uses the same path as the dismiss call, so the PUT method alone tells undo apart from
		// the POST dismiss.
		var message = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);
		message.AddJsonContent(item, true);

		await _restClient.RequestAsync(message);
	}
}
