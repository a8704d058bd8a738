<%@ Page %>The Contacts list was created.
