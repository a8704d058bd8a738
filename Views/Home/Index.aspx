<a href="<%: Url.Action("CreateListOnHostWeb") %>">Create the contacts list</a>
