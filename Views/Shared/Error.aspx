<%@ Page %>The request failed.
