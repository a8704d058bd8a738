<%: ViewBag.Message %>
